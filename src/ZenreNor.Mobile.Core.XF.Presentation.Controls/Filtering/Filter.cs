using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// The presentation of one filter of the core (<see cref="ZenreNor.Mobile.Core.Filtering.Filter"/>):
    /// a row (cell) in which the user chooses the value, of a kind that follows the filter type.
    /// Each change of the value is reported, with the filter expressions for the new value, through
    /// <see cref="FilterChanged"/>.
    /// </summary>
    public abstract class Filter : FilterBase, IFilter
    {
        /// <summary>
        /// The backing store for <see cref="SelectedObject"/>; two-way, so a binding to the core
        /// filter keeps both in step. A value the core filter is given once the cell is shown goes to
        /// the cell, which reports it like a choice of the user.
        /// </summary>
        public static readonly BindableProperty SelectedObjectProperty =
            BindableProperty.Create(nameof(SelectedObject), typeof(object), typeof(Filter), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => { if (((Filter)b)._cell != null && !Equals(((Filter)b)._cell.SelectedObject, n)) ((Filter)b)._cell.SelectedObject = n; });

        /// <summary>
        /// The backing store for <see cref="DefaultSelectedObject"/>.
        /// </summary>
        public static readonly BindableProperty DefaultSelectedObjectProperty =
            BindableProperty.Create(nameof(DefaultSelectedObject), typeof(object), typeof(Filter), null);

        private TemplatedGrid _cell;

        /// <summary>
        /// Initializes a new instance of the <see cref="Filter"/> class for the core filter.
        /// </summary>
        /// <param name="filter">The core filter.</param>
        protected Filter(ZenreNor.Mobile.Core.Filtering.Filter filter)
        {
            CoreFilter = filter;
            Id = filter.Id;
            Title = filter.Title;
            Field = filter.Field ?? filter.DisplayField as string;
            FilterOperator = filter.FilterOperator;
            IsPrimary = filter.IsPrimary;
            IsRequired = filter.IsRequired;
            Save = filter.Save;
            ShowAsExtraRow = filter.ShowAsExtraRow;
        }

        /// <summary>
        /// The path of the items' text that a core filter gives: a path, or the paths of an item's
        /// lines (its first line is the text).
        /// </summary>
        protected static string DisplayPath(ZenreNor.Mobile.Core.Filtering.Filter filter) =>
            filter.DisplayField as string ?? (filter.DisplayField as string[])?.FirstOrDefault();

        /// <summary>
        /// Occurs when the user changed the value; the event data holds the filter expressions of
        /// the old and the new value.
        /// </summary>
        public event EventHandler<ObjectChangedEventArgs<List<FilterExpression>>> FilterChanged;

        /// <summary>
        /// Gets or sets the id of the filter.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets the type of the value of the filter.
        /// </summary>
        public Type Type
        {
            get
            {
                switch (this)
                {
                    case BooleanFilterOption _:
                        return typeof(bool?);
                    case DateFilterOption _:
                    case DateTimeFilterOption _:
                        return typeof(DateTime?);
                    case TimeFilterOption _:
                        return typeof(TimeSpan?);
                    case EntryFilterOption _:
                        return typeof(string);
                    default:
                        return typeof(IList);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the filter.
        /// </summary>
        public object SelectedObject
        {
            get => GetValue(SelectedObjectProperty);
            set => SetValue(SelectedObjectProperty, value);
        }

        /// <summary>
        /// Gets or sets the value the filter starts with when nothing was chosen or persisted.
        /// </summary>
        public virtual object DefaultSelectedObject
        {
            get => GetValue(DefaultSelectedObjectProperty);
            set => SetValue(DefaultSelectedObjectProperty, value);
        }

        /// <summary>
        /// Gets or sets the value shown in the cell. Setting it reports the change like a choice
        /// of the user.
        /// </summary>
        public object CellSelectedObject
        {
            get => Cell.SelectedObject;
            set => Cell.SelectedObject = value;
        }

        /// <summary>
        /// Gets the cell shown as extra row under the filter bar, when the filter is shown as extra row.
        /// </summary>
        public View ExtraRowView => ShowAsExtraRow ? Cell : null;

        /// <summary>
        /// Gets the source that completes once the filter reported its first value.
        /// </summary>
        public TaskCompletionSource<bool> InitializeCompletionSource { get; } = new TaskCompletionSource<bool>();

        /// <summary>
        /// Gets whether the value is persisted for the user.
        /// </summary>
        public bool Save { get; }

        /// <summary>
        /// Gets whether the filter is shown as extra row under the filter bar.
        /// </summary>
        public bool ShowAsExtraRow { get; }

        /// <summary>
        /// Gets whether the filter is a primary filter, offered in the filter bar.
        /// </summary>
        public bool IsPrimary { get; }

        /// <summary>
        /// Gets whether the filter must have a value.
        /// </summary>
        public bool IsRequired { get; }

        /// <summary>
        /// Gets whether the filter has a value.
        /// </summary>
        public bool IsActive => IsValueActive(CellSelectedObject);

        /// <summary>
        /// Gets the filter expressions for the current value.
        /// </summary>
        public List<FilterExpression> FilterExpressions => CreateFilterExpressions(CellSelectedObject);

        /// <summary>
        /// Gets the row in which the user chooses the value.
        /// </summary>
        internal TemplatedGrid Cell
        {
            get
            {
                if (_cell == null)
                {
                    _cell = CreateCell();
                    _cell.Title = Title;
                    _cell.IsRequired = IsRequired;
                    _cell.ObjectChanged += OnCellObjectChanged;
                }

                return _cell;
            }
        }

        /// <summary>
        /// Gets the core filter.
        /// </summary>
        internal ZenreNor.Mobile.Core.Filtering.Filter CoreFilter { get; }

        private string Field { get; }

        private FilterOperator FilterOperator { get; }

        /// <summary>
        /// Creates the presentation of the core filter, of the kind that follows its type.
        /// </summary>
        /// <param name="filter">The core filter.</param>
        /// <returns>The presentation of the filter.</returns>
        internal static Filter Create(ZenreNor.Mobile.Core.Filtering.Filter filter)
        {
            switch (filter)
            {
                case ZenreNor.Mobile.Core.Filtering.BooleanFilterOption _:
                    return new BooleanFilterOption(filter);
                case ZenreNor.Mobile.Core.Filtering.EmptyDateFilterOption _:
                    return new EmptyDateFilterOption(filter);
                case ZenreNor.Mobile.Core.Filtering.DateFilterOption _:
                    return new DateFilterOption(filter);
                case ZenreNor.Mobile.Core.Filtering.EmptyDateTimeFilterOption _:
                    return new EmptyDateTimeFilterOption(filter);
                case ZenreNor.Mobile.Core.Filtering.DateTimeFilterOption _:
                    return new DateTimeFilterOption(filter);
                case ZenreNor.Mobile.Core.Filtering.EmptyTimeFilterOption _:
                    return new EmptyTimeFilterOption(filter);
                case ZenreNor.Mobile.Core.Filtering.TimeFilterOption _:
                    return new TimeFilterOption(filter);
                case ZenreNor.Mobile.Core.Filtering.EntryFilterOption _:
                    return new EntryFilterOption(filter);
                case ZenreNor.Mobile.Core.Filtering.ObjectFilterOption _:
                    return new ObjectFilterOption(filter);
                default:
                    return new CollectionFilterOption(filter);
            }
        }

        private TemplatedGrid CreateCell()
        {
            switch (this)
            {
                case BooleanFilterOption _:
                    return new SwitchView();
                case EmptyDateFilterOption _:
                    return new EmptyDateView();
                case DateFilterOption _:
                    return new DateView();
                case EmptyDateTimeFilterOption _:
                    return new EmptyDateTimeView();
                case DateTimeFilterOption _:
                    return new DateTimeView();
                case EmptyTimeFilterOption _:
                    return new EmptyTimeView();
                case TimeFilterOption _:
                    return new TimeView();
                case EntryFilterOption _:
                    return new EntryCell();
                case ObjectFilterOption objectFilterOption:
                    return new ObjectCell(objectFilterOption);
                default:
                    return new CollectionCell(this);
            }
        }

        private void OnCellObjectChanged(object sender, ObjectChangedEventArgs<object> e)
        {
            SelectedObject = e.CurrentObject;
            FilterChanged?.Invoke(this, new ObjectChangedEventArgs<List<FilterExpression>>(CreateFilterExpressions(e.PreviousObject), CreateFilterExpressions(e.CurrentObject)));
        }

        private static bool IsValueActive(object value)
        {
            switch (value)
            {
                case null:
                    return false;
                case string text:
                    return !string.IsNullOrEmpty(text);
                case IEnumerable items:
                    return items.Cast<object>().Any();
                default:
                    return true;
            }
        }

        private List<FilterExpression> CreateFilterExpressions(object value)
        {
            var filterExpressions = new List<FilterExpression>();
            FilterValueBase filterValue = IsValueActive(value) && Field != null ? CreateFilterValue(value) : null;

            if (filterValue != null)
            {
                filterExpressions.Add(new FilterExpression(Field, FilterOperator, filterValue));
            }

            return filterExpressions;
        }

        private static FilterValueBase CreateFilterValue(object value)
        {
            switch (value)
            {
                case bool b:
                    return new FilterBooleanValue(b);
                case DateTime dateTime:
                    return new FilterDateTimeValue(dateTime);
                case TimeSpan timeSpan:
                    return new FilterDateTimeValue(DateTime.FromOADate(0).Add(timeSpan));
                case int i:
                    return new FilterIntegerValue(i);
                case string text:
                    return new FilterStringValue(text);
                case IObjectModel objectModel:
                    return new FilterObjectIdValue(objectModel.ObjectId);
                case ExchangeObject exchangeObject:
                    return new FilterObjectIdValue(exchangeObject.ObjectId);
                case IEnumerable items:
                    HiXCollectionReference ids = null;
                    foreach (object item in items)
                    {
                        HiXObjectReference id = (item as IObjectModel)?.ObjectId ?? (item as ExchangeObject)?.ObjectId;
                        if (id != null)
                        {
                            ids = ids ?? new HiXCollectionReference(id.ClassId);
                            ids.Add(id);
                        }
                    }

                    return ids == null ? null : new FilterCollectionValue(ids);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The row of a text filter: an entry whose text is the value.
        /// </summary>
        private sealed class EntryCell : TemplatedGrid
        {
            private readonly Entry _entry = new Entry { VerticalOptions = LayoutOptions.CenterAndExpand };
            private bool _isSettingText;

            public EntryCell()
            {
                DataView = _entry;
                _entry.TextChanged += (sender, e) =>
                {
                    if (!_isSettingText)
                    {
                        OnObjectChanged(this, new ObjectChangedEventArgs<object>(e.OldTextValue, e.NewTextValue));
                    }
                };
            }

            internal override object SelectedObject
            {
                get => _entry.Text;
                set
                {
                    // Reported even when the text stays the same, like the other rows do.
                    string oldText = _entry.Text;
                    _isSettingText = true;
                    _entry.Text = value as string;
                    _isSettingText = false;
                    OnObjectChanged(this, new ObjectChangedEventArgs<object>(oldText, _entry.Text));
                }
            }
        }

        /// <summary>
        /// The row of an object filter: a picker of one item of the filter's items source.
        /// </summary>
        private sealed class ObjectCell : TemplatedGrid
        {
            private readonly PickerView _pickerView = new PickerView { VerticalOptions = LayoutOptions.CenterAndExpand };

            public ObjectCell(ObjectFilterOption filter)
            {
                DataView = _pickerView;
                _pickerView.BindingPath = filter.DisplayField;
                _pickerView.SetBinding(PickerView.ItemsSourceProperty, new Binding(nameof(ItemsSource), source: filter));
                _pickerView.SelectionChangedCommand = new Command(() => OnObjectChanged(this, new ObjectChangedEventArgs<object>(_pickerView.SelectedItem)));
                _pickerView.PropertyChanged += (sender, e) =>
                {
                    // New items (the sub-agendas of another agenda) that don't hold the chosen item leave none chosen.
                    if (e.PropertyName == "Items" && _pickerView.SelectedItem != null && _pickerView.Items?.Cast<object>().Contains(_pickerView.SelectedItem) == false)
                    {
                        SelectedObject = null;
                    }

                    SelectRestoredItem();
                };
            }

            private HiXObjectReference _restoredReference;

            /// <summary>
            /// A value restored from persistence is the item's reference: the item with that id is
            /// chosen once the picker has its items.
            /// </summary>
            private void SelectRestoredItem()
            {
                object item = _restoredReference != null && _pickerView.Items != null
                    ? _pickerView.Items.OfType<IObjectModel>().FirstOrDefault(candidate => Equals(candidate.ObjectId, _restoredReference))
                    : null;
                if (item != null)
                {
                    _restoredReference = null;
                    SelectedObject = item;
                }
            }

            internal override object SelectedObject
            {
                get => _pickerView.SelectedItem;
                set
                {
                    if (value is HiXObjectReference reference)
                    {
                        _restoredReference = reference;
                        SelectRestoredItem();
                        return;
                    }

                    object oldItem = _pickerView.SelectedItem;
                    _pickerView.SelectedItem = value;
                    OnObjectChanged(this, new ObjectChangedEventArgs<object>(oldItem, value));
                }
            }
        }

        /// <summary>
        /// The row of a collection filter: a picker of several items of the filter's items source.
        /// </summary>
        private sealed class CollectionCell : TemplatedGrid
        {
            private readonly PickerView _pickerView = new PickerView
            {
                SelectionMode = PickerView.PickerSelectionMode.MultiSelect,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            public CollectionCell(Filter filter)
            {
                DataView = _pickerView;
                _pickerView.BindingPath = (filter as CollectionFilterOption)?.DisplayField;
                _pickerView.SetBinding(PickerView.ItemsSourceProperty, new Binding(nameof(ItemsSource), source: filter));
                _pickerView.SelectionChangedCommand = new Command(() => OnObjectChanged(this, new ObjectChangedEventArgs<object>(_pickerView.SelectedItems)));
                _pickerView.PropertyChanged += (sender, e) => SelectRestoredItems();
            }

            private List<HiXObjectReference> _restoredReferences;

            /// <summary>
            /// A value restored from persistence is the items' references: the items with those ids
            /// are chosen once the picker has its items.
            /// </summary>
            private void SelectRestoredItems()
            {
                if (_restoredReferences != null && _pickerView.Items != null)
                {
                    List<object> items = _pickerView.Items.OfType<IObjectModel>().Where(candidate => _restoredReferences.Contains(candidate.ObjectId)).ToList<object>();
                    _restoredReferences = null;
                    SelectedObject = items;
                }
            }

            internal override object SelectedObject
            {
                get => _pickerView.SelectedItems;
                set
                {
                    if (value is IList restored && restored.Count > 0 && restored.Cast<object>().All(item => item is HiXObjectReference))
                    {
                        _restoredReferences = restored.Cast<HiXObjectReference>().ToList();
                        SelectRestoredItems();
                        return;
                    }

                    IList oldItems = _pickerView.SelectedItems;
                    _pickerView.SelectedItems = value as IList;
                    OnObjectChanged(this, new ObjectChangedEventArgs<object>(oldItems, _pickerView.SelectedItems));
                }
            }
        }
    }
}
