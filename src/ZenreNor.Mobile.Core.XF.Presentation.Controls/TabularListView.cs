using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// A list of <see cref="TabularListViewItem"/> rows, whose selected row shows its side menu (the detail layout).
    /// </summary>
    public class TabularListView : ListView
    {
        /// <summary>
        /// Hides the side menu by clearing the selection, which puts every row back in its normal layout.
        /// </summary>
        public Command HideSideMenuCommand { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabularListView"/> class.
        /// </summary>
        public TabularListView()
        {
            HideSideMenuCommand = new Command(() => SelectedItem = null);
        }
    }
}
