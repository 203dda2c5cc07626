using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls
{
    /// <summary>
    /// A cell that shows one value view, <see cref="DataView"/>, created by the derived cell.
    /// </summary>
    public class BaseViewCell : ViewCell
    {
        /// <summary>
        /// Gets or sets the view that shows the cell's value; it is the cell's content.
        /// </summary>
        public View DataView
        {
            get => View;
            set => View = value;
        }
    }
}
