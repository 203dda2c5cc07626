using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    /// <summary>
    /// The scroll data of an items view on Android, with the offsets of the first visible item.
    /// </summary>
    public class AndroidItemsViewScrolledEventArgs : ItemsViewScrolledEventArgs
    {
        /// <summary>
        /// Gets or sets how far the first visible item is scrolled out of view horizontally.
        /// </summary>
        public double FirstVisibleItemHorizontalOffset { get; set; }

        /// <summary>
        /// Gets or sets how far the first visible item is scrolled out of view vertically.
        /// </summary>
        public double FirstVisibleItemVerticalOffset { get; set; }
    }
}
