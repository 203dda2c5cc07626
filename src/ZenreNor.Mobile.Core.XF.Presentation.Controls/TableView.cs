using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// A <see cref="Xamarin.Forms.TableView"/> with a default uneven rows.
    /// </summary>
    public sealed class TableView : Xamarin.Forms.TableView
    {
        /// <summary>
        /// Creates a new instance of the <see cref="TableView"/> class.
        /// </summary>
        public TableView()
        {
            // HasUnevenRows is set in the constructor so each row can size to its content by
            // default. A caller can still turn it off afterwards.
            HasUnevenRows = true;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="TableView"/> class.
        /// </summary>
        public TableView(TableRoot root) : base(root)
        {
            // This constructor must set HasUnevenRows too, or tables built from a root would keep
            // even rows.
            HasUnevenRows = true;
        }
    }
}
