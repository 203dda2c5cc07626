using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// Shows the selected item (or items) as text; a tap, unless read-only, offers the items in an
    /// option sheet. In single select mode the chosen item becomes <see cref="SelectedItem"/>; in
    /// multi select mode it is added to or removed from <see cref="SelectedItems"/>. The items are
    /// the <see cref="ItemsSource"/> list, or the data of the <see cref="IServiceCaller"/> given as
    /// items source, which is executed when it has not run yet.
    /// </summary>
    public class PickerView : ContentView
    {
        /// <summary>
        /// Whether one or several items can be selected.
        /// </summary>
        public enum PickerSelectionMode
        {
            /// <summary>
            /// One item is selected, in <see cref="SelectedItem"/>.
            /// </summary>
            SingleSelect,

            /// <summary>
            /// Several items are selected, in <see cref="SelectedItems"/>.
            /// </summary>
            MultiSelect
        }

        /// <summary>
        /// The backing store for <see cref="IsReadOnly"/>.
        /// </summary>
        public static readonly BindableProperty IsReadOnlyProperty =
            BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(PickerView), false);

        /// <summary>
        /// The backing store for <see cref="ItemsSource"/>.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(PickerView), null,
                propertyChanged: (b, o, n) => ((PickerView)b).OnItemsSourceChanged(n));

        /// <summary>
        /// The backing store for <see cref="SelectionMode"/>.
        /// </summary>
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(PickerSelectionMode), typeof(PickerView), PickerSelectionMode.SingleSelect,
                propertyChanged: (b, o, n) => ((PickerView)b).UpdateText());

        /// <summary>
        /// The backing store for <see cref="SelectedItem"/>.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(PickerView), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((PickerView)b).OnSelectionChanged());

        /// <summary>
        /// The backing store for <see cref="SelectedItems"/>.
        /// </summary>
        public static readonly BindableProperty SelectedItemsProperty =
            BindableProperty.Create(nameof(SelectedItems), typeof(IList), typeof(PickerView), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((PickerView)b).OnSelectionChanged());

        /// <summary>
        /// The backing store for <see cref="BindingPath"/>.
        /// </summary>
        public static readonly BindableProperty BindingPathProperty =
            BindableProperty.Create(nameof(BindingPath), typeof(string), typeof(PickerView), null,
                propertyChanged: (b, o, n) => ((PickerView)b).UpdateText());

        /// <summary>
        /// The backing store for <see cref="SelectionChangedCommand"/>.
        /// </summary>
        public static readonly BindableProperty SelectionChangedCommandProperty =
            BindableProperty.Create(nameof(SelectionChangedCommand), typeof(ICommand), typeof(PickerView), null);

        /// <summary>
        /// The backing store for <see cref="SelectionChangedCommandParameter"/>.
        /// </summary>
        public static readonly BindableProperty SelectionChangedCommandParameterProperty =
            BindableProperty.Create(nameof(SelectionChangedCommandParameter), typeof(object), typeof(PickerView), null);

        /// <summary>
        /// The items offered, taken from <see cref="ItemsSource"/>.
        /// </summary>
        private static readonly BindableProperty ItemsProperty =
            BindableProperty.Create("Items", typeof(IEnumerable), typeof(PickerView), null);

        private readonly Xamarin.Forms.Label _label = new Xamarin.Forms.Label { VerticalTextAlignment = TextAlignment.Center };

        /// <summary>
        /// Initializes a new instance of the <see cref="PickerView"/> class.
        /// </summary>
        public PickerView()
        {
            Content = _label;
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(async () => await PickAsync()) });
        }

        /// <summary>
        /// Gets or sets whether the selection cannot be changed.
        /// </summary>
        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// Gets or sets the items: a list, or the <see cref="IServiceCaller"/> that fetches them.
        /// </summary>
        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets whether one or several items can be selected.
        /// </summary>
        public PickerSelectionMode SelectionMode
        {
            get => (PickerSelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        /// <summary>
        /// Gets or sets the selected item in single select mode.
        /// </summary>
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Gets or sets the selected items in multi select mode.
        /// </summary>
        public IList SelectedItems
        {
            get => (IList)GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        /// <summary>
        /// Gets or sets the path, from an item, of the text shown for it: a field of an object
        /// model or a property path. Without a path the item itself is shown.
        /// </summary>
        public string BindingPath
        {
            get => (string)GetValue(BindingPathProperty);
            set => SetValue(BindingPathProperty, value);
        }

        /// <summary>
        /// Gets or sets the command executed when the user changed the selection.
        /// </summary>
        public ICommand SelectionChangedCommand
        {
            get => (ICommand)GetValue(SelectionChangedCommandProperty);
            set => SetValue(SelectionChangedCommandProperty, value);
        }

        /// <summary>
        /// Gets or sets the parameter of <see cref="SelectionChangedCommand"/>.
        /// </summary>
        public object SelectionChangedCommandParameter
        {
            get => GetValue(SelectionChangedCommandParameterProperty);
            set => SetValue(SelectionChangedCommandParameterProperty, value);
        }

        internal IEnumerable Items => (IEnumerable)GetValue(ItemsProperty);

        private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        private void OnItemsSourceChanged(object itemsSource)
        {
            RemoveBinding(ItemsProperty);

            if (itemsSource is IServiceCaller serviceCaller)
            {
                SetBinding(ItemsProperty, new Binding(nameof(IServiceCaller<object>.DataSource), source: serviceCaller));

                if (serviceCaller.RetrievalStatus == DataRetrievalStatus.DataRetrievalNotInitiated)
                {
                    serviceCaller.ExecuteAsync();
                }
            }
            else
            {
                SetValue(ItemsProperty, itemsSource as IEnumerable);
            }
        }

        private async Task PickAsync()
        {
            if (IsReadOnly || !IsEnabled || Items == null)
            {
                return;
            }

            List<object> items = Items.Cast<object>().ToList();
            List<string> texts = items.Select(item => (IsSelected(item) ? "✓ " : string.Empty) + GetDisplayText(item)).ToList();

            string chosen = await NavigationService.ShowOptionSheetAsync(null, ResourceService.GetResource("Commands", "CancelCommand"), null, texts.ToArray());
            int index = texts.IndexOf(chosen);

            if (index < 0)
            {
                return;
            }

            object item = items[index];

            if (SelectionMode == PickerSelectionMode.SingleSelect)
            {
                SelectedItem = item;
            }
            else
            {
                var selectedItems = SelectedItems?.Cast<object>().ToList() ?? new List<object>();

                if (!selectedItems.Remove(item))
                {
                    selectedItems.Add(item);
                }

                SelectedItems = selectedItems;
            }

            if (SelectionChangedCommand?.CanExecute(SelectionChangedCommandParameter) == true)
            {
                SelectionChangedCommand.Execute(SelectionChangedCommandParameter);
            }
        }

        private bool IsSelected(object item)
        {
            return SelectionMode == PickerSelectionMode.SingleSelect
                ? Equals(item, SelectedItem)
                : SelectedItems?.Contains(item) == true;
        }

        private void OnSelectionChanged()
        {
            UpdateText();
        }

        private void UpdateText()
        {
            _label.Text = SelectionMode == PickerSelectionMode.SingleSelect
                ? GetDisplayText(SelectedItem)
                : string.Join(", ", (SelectedItems?.Cast<object>() ?? Enumerable.Empty<object>()).Select(GetDisplayText));
        }

        private string GetDisplayText(object item)
        {
            if (item == null || string.IsNullOrEmpty(BindingPath))
            {
                return item?.ToString();
            }

            if (item is ObjectModel objectModel)
            {
                // A filter's display field names the field in brackets ("[Description]"), as a binding path does.
                return objectModel[BindingPath.Trim('[', ']')]?.DisplayValue;
            }

            var probe = new Xamarin.Forms.Label();
            probe.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(BindingPath, source: item));

            return probe.Text;
        }
    }
}
