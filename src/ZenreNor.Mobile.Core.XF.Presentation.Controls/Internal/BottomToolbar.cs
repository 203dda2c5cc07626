using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    /// <summary>
    /// A toolbar at the bottom of a page showing its <see cref="ToolbarItems"/> as buttons; it is hidden while it
    /// has no items or <see cref="IsToolbarVisible"/> is false.
    /// </summary>
    public class BottomToolbar : View
    {
        /// <summary>
        /// The backing store for <see cref="ToolbarItems"/>; each toolbar gets a list of its own.
        /// </summary>
        public static readonly BindableProperty ToolbarItemsProperty =
            BindableProperty.Create(nameof(ToolbarItems), typeof(IList<ToolbarItem>), typeof(BottomToolbar),
                defaultValueCreator: b => new ObservableCollection<ToolbarItem>());

        /// <summary>
        /// The backing store for <see cref="IsToolbarVisible"/>.
        /// </summary>
        public static readonly BindableProperty IsToolbarVisibleProperty =
            BindableProperty.Create(nameof(IsToolbarVisible), typeof(bool), typeof(BottomToolbar), true);

        /// <summary>
        /// Gets or sets the items shown as buttons.
        /// </summary>
        public IList<ToolbarItem> ToolbarItems
        {
            get => (IList<ToolbarItem>)GetValue(ToolbarItemsProperty);
            set => SetValue(ToolbarItemsProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the toolbar may be shown.
        /// </summary>
        public bool IsToolbarVisible
        {
            get => (bool)GetValue(IsToolbarVisibleProperty);
            set => SetValue(IsToolbarVisibleProperty, value);
        }
    }
}
