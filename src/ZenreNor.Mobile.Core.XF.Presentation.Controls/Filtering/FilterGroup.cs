using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// The presentation of a group of filters of the core (<see cref="ZenreNor.Mobile.Core.Filtering.FilterGroup"/>):
    /// a section with a row per filter, and a button in the filter bar per primary filter. The
    /// changes of its filters are passed on to the <see cref="FilterRoot"/> the group is added to.
    /// </summary>
    public class FilterGroup : FilterBase<Filter>
    {
        private readonly StackLayout _filtersSection = new StackLayout();
        private readonly Dictionary<Filter, PrimaryFilter> _primaryFilters = new Dictionary<Filter, PrimaryFilter>();
        private readonly FilterType _filterType;

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterGroup"/> class without filters, for filters declared in XAML.
        /// </summary>
        public FilterGroup() : this(new ZenreNor.Mobile.Core.Filtering.FilterGroup())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterGroup"/> class with the filters of the core group.
        /// </summary>
        /// <param name="filterGroup">The core group.</param>
        public FilterGroup(ZenreNor.Mobile.Core.Filtering.FilterGroup filterGroup)
        {
            CollectionChanged += OnCollectionChanged;
            Title = filterGroup.Title;
            _filterType = filterGroup.FilterType;

            if (!string.IsNullOrEmpty(Title))
            {
                _filtersSection.Children.Add(new Label { Text = Title, Style = (Style)Xamarin.Forms.Application.Current.Resources["HeaderSubLabelStyle"] });
            }

            foreach (ZenreNor.Mobile.Core.Filtering.Filter filter in filterGroup)
            {
                Add(Filter.Create(filter));
            }
        }

        /// <summary>
        /// Occurs when a primary filter of the group is pressed, before its value changes.
        /// </summary>
        public event EventHandler PrimaryFilterPressed;

        /// <summary>
        /// Occurs when the value of a pressed primary filter has changed.
        /// </summary>
        public event EventHandler PrimaryFilterClosed;

        /// <summary>
        /// Gets the buttons of the primary filters of the group.
        /// </summary>
        public IList<PrimaryFilter> PrimaryFilters { get; } = new ObservableCollection<PrimaryFilter>();

        /// <summary>
        /// Gets the section with the rows of the filters that are not shown as extra row.
        /// </summary>
        public View FiltersSection => _filtersSection;

        /// <summary>
        /// Gets or sets the source that completes with the root once the group is added to one.
        /// </summary>
        public TaskCompletionSource<FilterRoot> ParentSetCompletionSource { get; set; } = new TaskCompletionSource<FilterRoot>();

        /// <summary>
        /// Gets whether every filter of the group has a value.
        /// </summary>
        public bool IsAllFilterActive => this.All(filter => filter.IsActive);

        /// <summary>
        /// Gets whether a filter of the group has a value.
        /// </summary>
        public bool IsAnyFilterActive => this.Any(filter => filter.IsActive);

        /// <summary>
        /// Gets the set of the filter expressions of the filters of the group, combined as the core
        /// group says.
        /// </summary>
        public FilterSet FilterSet
        {
            get
            {
                var filterSet = new FilterSet(_filterType);
                filterSet.Filters.AddRange(this.SelectMany(filter => filter.FilterExpressions));

                return filterSet;
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (Filter filter in e.OldItems)
                {
                    filter.FilterChanged -= OnFilterChanged;
                    _filtersSection.Children.Remove(filter.Cell);

                    if (_primaryFilters.TryGetValue(filter, out PrimaryFilter primaryFilter))
                    {
                        PrimaryFilters.Remove(primaryFilter);
                        _primaryFilters.Remove(filter);
                    }
                }
            }

            if (e.NewItems != null)
            {
                foreach (Filter filter in e.NewItems)
                {
                    filter.FilterChanged += OnFilterChanged;
                    SetInheritedBindingContext(filter, BindingContext);

                    if (!filter.ShowAsExtraRow)
                    {
                        _filtersSection.Children.Add(filter.Cell);
                    }

                    if (filter.IsPrimary)
                    {
                        var primaryFilter = new PrimaryFilter { Title = filter.Title, Command = CreatePrimaryFilterCommand(filter) };
                        _primaryFilters.Add(filter, primaryFilter);
                        PrimaryFilters.Add(primaryFilter);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            foreach (Filter filter in this)
            {
                SetInheritedBindingContext(filter, BindingContext);
            }
        }

        /// <summary>
        /// A boolean primary filter is switched by its button; other primary filters get no
        /// command, so their button shows all filters.
        /// </summary>
        private Command CreatePrimaryFilterCommand(Filter filter)
        {
            if (!(filter is BooleanFilterOption))
            {
                return null;
            }

            return new Command(() =>
            {
                PrimaryFilterPressed?.Invoke(this, EventArgs.Empty);
                filter.CellSelectedObject = !(filter.CellSelectedObject is bool isActive && isActive);
                PrimaryFilterClosed?.Invoke(this, EventArgs.Empty);
            });
        }

        private async void OnFilterChanged(object sender, ObjectChangedEventArgs<List<FilterExpression>> e)
        {
            Filter filter = (Filter)sender;

            if (_primaryFilters.TryGetValue(filter, out PrimaryFilter primaryFilter))
            {
                primaryFilter.IsAnyFilterActive = filter.IsActive;
            }

            FilterRoot filterRoot = await ParentSetCompletionSource.Task;
            filterRoot.OnFilterChanged(sender, e);
        }
    }
}
