 using ZenreNor.Mobile.Core.Data;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Interfaces
{
    /// <summary>
    ///     Provides the interface used by the <see cref="ListContentPage"/> to use grouped <see cref="IFloatingActionButtonItem">FloatingActionButtonItems</see>.
    /// </summary>
    public interface IGroupedFloatingActionButtonItems
    {
        /// <summary>
        ///     Gets the grouped <see cref="IFloatingActionButtonItem">IFloatingActionButtonItems</see>.
        /// </summary>
        /// <value>
        ///     The grouped <see cref="IFloatingActionButtonItem">IFloatingActionButtonItems</see>.
        /// </value>
        ObservableCollection<ObservableGrouping<string, IFloatingActionButtonItem>> GroupedFloatingActionButtonItems { get; }

        /// <summary>
        /// Sets or gets the title.
        /// </summary>
        /// <value>The title text.</value>
        string Title { get; set; }
    }
}
