 using System.Collections;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Interfaces
{
    /// <summary>
    ///     Provides the interface for Controls that can be populated by a DataProvider through <seealso cref="BindableLayout"/>.
    /// </summary>
    internal interface IPopulateItems
    {
        /// <summary>
        /// Items shown by the control.
        /// </summary>
        IEnumerable ItemsSource { get; set; }

        /// <summary>
        /// Template used to create a view for each item.
        /// </summary>
        DataTemplate ItemTemplate { get; set; }

        /// <summary>
        /// Binds the items source, typically to a DataProvider's data.
        /// </summary>
        void SetItemsSourceBinding(Binding binding);

        /// <summary>
        /// Detaches the items source binding when the provider is replaced.
        /// </summary>
        void RemoveItemsSourceBinding();
    }
}
