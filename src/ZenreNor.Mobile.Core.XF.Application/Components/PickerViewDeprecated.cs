using System;
using System.Collections;
using ZenreNor.Mobile.Core.Data;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Application.Components
{
    /// <summary>
    /// The old picker control: it holds the items (given, or fetched by a service caller or lookup
    /// provider) and the selection that the picker view selection view edits.
    /// </summary>
    [Obsolete("PickerViewDeprecated is deprecated. Use new PickerView instead.")]
    public class PickerViewDeprecated : ContentView
    {
        /// <summary>
        /// Whether one or several items can be selected.
        /// </summary>
        public enum PickerSelectionMode
        {
            SingleSelection,
            MultipleSelection
        }

        /// <summary>
        /// The title: a string, or a <see cref="Label"/> whose text is shown.
        /// </summary>
        public object Title
        {
            get => GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// The text shown above the items.
        /// </summary>
        public string HeaderText
        {
            get => (string)GetValue(HeaderTextProperty);
            set => SetValue(HeaderTextProperty, value);
        }

        /// <summary>
        /// The text shown below the items.
        /// </summary>
        public string FooterText
        {
            get => (string)GetValue(FooterTextProperty);
            set => SetValue(FooterTextProperty, value);
        }

        /// <summary>
        /// The template of an item.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        /// <summary>
        /// The items, when they are not fetched by <see cref="ServiceCaller"/> or <see cref="LookupProvider"/>.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Converts fetched data to the items.
        /// </summary>
        public IValueConverter ItemsSourceConverter
        {
            get => (IValueConverter)GetValue(ItemsSourceConverterProperty);
            set => SetValue(ItemsSourceConverterProperty, value);
        }

        /// <summary>
        /// The caller fetching the items.
        /// </summary>
        public IServiceCaller ServiceCaller
        {
            get => (IServiceCaller)GetValue(ServiceCallerProperty);
            set => SetValue(ServiceCallerProperty, value);
        }

        /// <summary>
        /// The lookup provider fetching the items; its caller goes before <see cref="ServiceCaller"/>.
        /// </summary>
        public ILookupProvider LookupProvider
        {
            get => (ILookupProvider)GetValue(LookupProviderProperty);
            set => SetValue(LookupProviderProperty, value);
        }

        /// <summary>
        /// Whether one or several items can be selected.
        /// </summary>
        public PickerSelectionMode SelectionMode
        {
            get => (PickerSelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        /// <summary>
        /// The selected item in single selection.
        /// </summary>
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// The selected items in multiple selection.
        /// </summary>
        public IList SelectedItems
        {
            get => (IList)GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        /// <summary>
        /// The item selected after a reset.
        /// </summary>
        public object DefaultSelectedItem
        {
            get => GetValue(DefaultSelectedItemProperty);
            set => SetValue(DefaultSelectedItemProperty, value);
        }

        /// <summary>
        /// Clears the stored selection.
        /// </summary>
        public void RemoveStoredValues()
        {
            SelectedItem = null;
            SelectedItems?.Clear();
        }

        #region Bindable Properties

        /// <summary>Bindable property of <see cref="Title"/>.</summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(object), typeof(PickerViewDeprecated));

        /// <summary>Bindable property of <see cref="HeaderText"/>.</summary>
        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(PickerViewDeprecated));

        /// <summary>Bindable property of <see cref="FooterText"/>.</summary>
        public static readonly BindableProperty FooterTextProperty = BindableProperty.Create(nameof(FooterText), typeof(string), typeof(PickerViewDeprecated));

        /// <summary>Bindable property of <see cref="ItemTemplate"/>.</summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(PickerViewDeprecated));

        /// <summary>Bindable property of <see cref="ItemsSource"/>.</summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(PickerViewDeprecated));

        /// <summary>Bindable property of <see cref="ItemsSourceConverter"/>.</summary>
        public static readonly BindableProperty ItemsSourceConverterProperty = BindableProperty.Create(nameof(ItemsSourceConverter), typeof(IValueConverter), typeof(PickerViewDeprecated));

        /// <summary>Bindable property of <see cref="ServiceCaller"/>.</summary>
        public static readonly BindableProperty ServiceCallerProperty = BindableProperty.Create(nameof(ServiceCaller), typeof(IServiceCaller), typeof(PickerViewDeprecated));

        /// <summary>Bindable property of <see cref="LookupProvider"/>.</summary>
        public static readonly BindableProperty LookupProviderProperty = BindableProperty.Create(nameof(LookupProvider), typeof(ILookupProvider), typeof(PickerViewDeprecated));

        /// <summary>Bindable property of <see cref="SelectionMode"/>.</summary>
        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create(nameof(SelectionMode), typeof(PickerSelectionMode), typeof(PickerViewDeprecated), PickerSelectionMode.SingleSelection);

        /// <summary>Bindable property of <see cref="SelectedItem"/>.</summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(PickerViewDeprecated), defaultBindingMode: BindingMode.TwoWay);

        /// <summary>Bindable property of <see cref="SelectedItems"/>.</summary>
        public static readonly BindableProperty SelectedItemsProperty = BindableProperty.Create(nameof(SelectedItems), typeof(IList), typeof(PickerViewDeprecated), defaultBindingMode: BindingMode.TwoWay);

        /// <summary>Bindable property of <see cref="DefaultSelectedItem"/>.</summary>
        public static readonly BindableProperty DefaultSelectedItemProperty = BindableProperty.Create(nameof(DefaultSelectedItem), typeof(object), typeof(PickerViewDeprecated));

        #endregion
    }
}
