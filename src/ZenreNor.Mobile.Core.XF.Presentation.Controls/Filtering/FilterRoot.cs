/*
 * Keeps a root list of filter groups, mirrors each group's primary filters and section view into
 * PrimaryFiltersGroup and a StackLayout, and decides when filter changes reach the bound
 * ViewModel. A filter change stores the view model's per-filter task, cancels any earlier pending
 * apply, and waits on ApplyFilterTaskCompletionSource. The filters view and the primary filter
 * events replace or complete that source to choose between applying only, applying and persisting,
 * or doing nothing. Selected values are restored per page id from the persistency service once the
 * view model has initialized, and saved back after an apply-and-persist. Filters with Save off
 * keep their values in memory instead.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering {
   public class FilterRoot : FilterBase<FilterGroup> {
      #region Properties

      /// <summary>
      /// Holds one list per group, kept in the same order as the groups by OnCollectionChanged.
      /// </summary>
      public ObservableCollection<IList<PrimaryFilter>> PrimaryFiltersGroup { get; } = new ObservableCollection<IList<PrimaryFilter>>();
      /// <summary>
      /// Gate awaited by every pending apply. It starts uncompleted, so nothing applies until
      /// SetPageId completes it with ApplyOnly or a close event sets a result; opening a view
      /// replaces it so later changes wait again.
      /// </summary>
      protected TaskCompletionSource<FilterCompletionResult> ApplyFilterTaskCompletionSource { get; set; } = new TaskCompletionSource<FilterCompletionResult>();
      public static readonly BindableProperty FilterTypeProperty = BindableProperty.Create(nameof(FilterType), typeof(FilterType), typeof(FilterRoot), FilterType.Or, BindingMode.OneWay);
      public FilterType FilterType {
         get => (FilterType)GetValue(FilterTypeProperty);
         set => SetValue(FilterTypeProperty, value);
      }
      /// <summary>
      /// The default value creator gives each instance its own Or-typed FilterSet.
      /// </summary>
      public static readonly BindableProperty FilterSetProperty = BindableProperty.Create(nameof(FilterSet), typeof(FilterSet), typeof(FilterRoot), null, BindingMode.OneWay, null, null, null, null, b => new FilterSet(FilterType.Or));
      public FilterSet FilterSet {
         get => (FilterSet)GetValue(FilterSetProperty);
         private set => SetValue(FilterSetProperty, value);
      }
      /// <summary>
      /// Shadows the base property with Core filter groups; OnItemsSourceChanged wraps each one in
      /// this namespace's FilterGroup.
      /// </summary>
      public new IEnumerable<ZenreNor.Mobile.Core.Filtering.FilterGroup> ItemsSource {
         get => (IEnumerable<ZenreNor.Mobile.Core.Filtering.FilterGroup>)GetValue(ItemsSourceProperty);
         set => SetValue(ItemsSourceProperty, value);
      }
      /// <summary>
      /// Resolved on every access and may be null, which is why each use goes through a
      /// null-conditional call.
      /// </summary>
      protected IPersistencyService PersistencyService => ServiceLocator.Default.GetOptionalService<IPersistencyService>();
      /// <summary>
      /// Last value of each filter whose Save is false, captured on persist and restored by
      /// ResetFiltersSelectedObject in place of persisted data.
      /// </summary>
      private readonly Dictionary<IFilter, object> _unsavedFilters = new Dictionary<IFilter, object>();
      /// <summary>
      /// Latest view model task per changed filter; it is emptied only by Clear, so keys build up
      /// across applies and all of them are passed to ApplyFilterAsync.
      /// </summary>
      private readonly ConcurrentDictionary<IFilter, Task> _changedFilters = new ConcurrentDictionary<IFilter, Task>();
      internal StackLayout FiltersRoot { get; private set; }
      public bool IsAllFilterActive { get; private set; }
      public bool IsAnyFilterActive { get; private set; }
      /// <summary>
      /// True when at least one group holds a filter; change notifications are raised on root and
      /// group collection changes.
      /// </summary>
      internal bool HasFilters => this.Any(filterGroup => filterGroup.Any());

      #endregion

      #region Initialization
      /// <summary>
      /// Clear detaches handlers from the current groups first; each Add then runs
      /// OnCollectionChanged, which wires the new group.
      /// </summary>
      protected override void OnItemsSourceChanged(object oldValue, object newValue) {
         base.OnItemsSourceChanged(oldValue, newValue);
         Clear();

         ItemsSource?.ForEach(filterGroup => Add(new FilterGroup(filterGroup)));
      }
      public FilterRoot() {
         CreateTableRoot();
         CollectionChanged += OnCollectionChanged;
      }
      /// <summary>
      /// Keeps PrimaryFiltersGroup and FiltersRoot.Children index-aligned with this collection,
      /// removing old items before inserting new ones, so a Move is handled as remove then insert.
      /// Example: adding two groups at index 1 inserts them at 1 and 2 in both mirrors.
      /// </summary>
      protected void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
         switch (e.Action) {
            case NotifyCollectionChangedAction.Add:
            case NotifyCollectionChangedAction.Remove:
            case NotifyCollectionChangedAction.Replace:
            case NotifyCollectionChangedAction.Move:
               if (e.OldItems != null) {
                  foreach (FilterGroup oldItem in e.OldItems) {
                     PrimaryFiltersGroup.Remove(oldItem.PrimaryFilters);
                     FiltersRoot.Children.Remove(oldItem.FiltersSection);
                     oldItem.CollectionChanged -= OnFilterGroupCollectionChanged;
                     oldItem.PrimaryFilterPressed -= OnPrimaryFilterPressed;
                     oldItem.PrimaryFilterClosed -= OnPrimaryFilterClosed;
                     // A fresh uncompleted source means the detached group waits until a new root
                     // completes it with itself.
                     oldItem.ParentSetCompletionSource = new TaskCompletionSource<FilterRoot>();
                  }
               }

               if (e.NewItems != null) {
                  int index = e.NewStartingIndex;
                  foreach (FilterGroup newItem in e.NewItems) {
                     PrimaryFiltersGroup.Insert(index, newItem.PrimaryFilters);
                     FiltersRoot.Children.Insert(index++, newItem.FiltersSection);
                     newItem.CollectionChanged += OnFilterGroupCollectionChanged;
                     newItem.PrimaryFilterPressed += OnPrimaryFilterPressed;
                     newItem.PrimaryFilterClosed += OnPrimaryFilterClosed;
                     newItem.ParentSetCompletionSource.TrySetResult(this);
                  }
               }
               break;
            // Only the mirrors are cleared here; the new Clear detaches group handlers before
            // base.Clear.
            case NotifyCollectionChangedAction.Reset:
               PrimaryFiltersGroup.Clear();
               FiltersRoot.Children.Clear();
               break;
            default:
               throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Action {0} is not supported", e.Action));
         }

         OnPropertyChanged(nameof(HasFilters));
      }
      private void OnFilterGroupCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
         OnPropertyChanged(nameof(HasFilters));
      }
      /// <summary>
      /// Hides the base Clear, so calls made through a base-typed reference skip this cleanup.
      /// Dropping _changedFilters keeps tasks from removed filters from being awaited or reported.
      /// </summary>
      public new void Clear() {
         _changedFilters.Clear();
         this.ForEach(filterGroup => {
            filterGroup.CollectionChanged -= OnFilterGroupCollectionChanged;
            filterGroup.PrimaryFilterPressed -= OnPrimaryFilterPressed;
            filterGroup.PrimaryFilterClosed -= OnPrimaryFilterClosed;
            filterGroup.ParentSetCompletionSource = new TaskCompletionSource<FilterRoot>();
         });
         base.Clear();
      }

      #region Persistency

      /// <summary>
      /// Returns at once when a page id is already set. A null pageId throws only later, inside the
      /// main-thread callback, after view model initialization succeeds.
      /// </summary>
      internal void SetPageId(string pageId) {
         if(!string.IsNullOrWhiteSpace(_pageId)) {
            return;
         }
         // On the main thread: restoring sets the filters' bindable properties, which the main loop reads and sets too.
         Device.InvokeOnMainThreadAsync(async () => {
            // Continues only when BindingContext is a ViewModel whose initialization completes
            // with true; otherwise the page id stays unset and the gate stays closed.
            if(BindingContext is ViewModel vm && await vm.InitializeCompletionSource.Task) {
               _pageId = pageId ?? throw new ArgumentNullException(nameof(pageId));

               ResetFiltersSelectedObject();
               // Every filter completes its InitializeCompletionSource in OnFilterChanged; only
               // after all have done so is the gate opened with ApplyOnly, so restored values are
               // applied but not saved again.
               await Task.WhenAll(this.SelectMany(filterGroup => filterGroup).Select(filter => filter.InitializeCompletionSource.Task));
               ApplyFilterTaskCompletionSource.TrySetResult(FilterCompletionResult.ApplyOnly);
            }
         }).ThrowExceptionOnMainThread();
      }
      /// <summary>
      /// Does nothing for an unauthenticated user. For each filter that is unsaved or has no
      /// persisted entry, the value comes from _unsavedFilters, then SelectedObject, then
      /// DefaultSelectedObject, so a stored null in _unsavedFilters still wins.
      /// </summary>
      private void ResetFiltersSelectedObject() {
         if(!ServiceLocator.Default.GetService<IAuthenticationService>().IsAuthenticated) {
            return;
         }
         FilterValues persistedSelectedObjects = PersistencyService?.GetObjectForCurrentUser<PersistedWrapper, FilterValues>(_pageId);

         foreach(Filter filter in this.SelectMany(filterGroup => filterGroup)) {
            if(!filter.Save || persistedSelectedObjects == null || !persistedSelectedObjects.ContainsId(filter.Id)) {
               filter.CellSelectedObject = _unsavedFilters.ContainsKey(filter) ? _unsavedFilters[filter] : filter.GetValue(Filter.SelectedObjectProperty) ?? filter.GetValue(Filter.DefaultSelectedObjectProperty);
            } else if(filter.BindingContext == null) {
               // The Persistency service is wired up again on settings the correct BindingContext so if this is not set, we don't know which Persistency service to use.
               // This causes the PageId to not be set in the previous call. Set the values the moment the BindingContext is set
               void OnBindingContextChanged(object sender, EventArgs e) {
                  // The handler removes itself first, so the persisted value is applied on the
                  // first BindingContext change only.
                  Filter senderFilter = (Filter)sender;
                  senderFilter.BindingContextChanged -= OnBindingContextChanged;
                  SetFilterValues(senderFilter);
               }
               if(filter.IsSet(Filter.SelectedObjectProperty)) {
                  filter.BindingContextChanged += OnBindingContextChanged;
               } else {
                  SetFilterValues(filter);
               }
            } else {
               SetFilterValues(filter);
            }
         }

         // A stored HiXCollectionReference is turned into a List<object> of its items before it is
         // handed to the cell.
         void SetFilterValues(Filter filter) {
            object value = persistedSelectedObjects.GetValue(filter.Id);
            if(value is HiXCollectionReference reference) {
               value = reference.Cast<object>().ToList();
            }
            filter.CellSelectedObject = value;
         }
      }
      /// <summary>
      /// Unsaved filters only update _unsavedFilters; saved filters with a value type
      /// GetFilterValue does not handle are left out. The whole set is stored under _pageId, and
      /// nothing is written when no persistency service exists.
      /// </summary>
      private void PersistFiltersSelectedObject() {
         FilterValues filterValues = new FilterValues();
         foreach(Filter filter in this.SelectMany(filterGroup => filterGroup)) {
            if(!filter.Save) {
               _unsavedFilters[filter] = filter.CellSelectedObject;
            } else {
               FilterValue filterValue = GetFilterValue(filter.CellSelectedObject);
               if (filterValue == null) {
                  continue;
               }

               filterValue.Id = filter.Id;
               filterValues.Values.Add(filterValue);
            }
         }

         PersistencyService?.PersistForCurrentUser(new PersistedWrapper(filterValues, _pageId));

         FilterValue GetFilterValue(object cellSelectedObject) {
            switch (cellSelectedObject) {
               case IObjectModel viewModel:
                  return new FilterValue<HiXObjectReference> { Value = viewModel.ObjectId };
               case ExchangeObject exchangeObject:
                  return new FilterValue<HiXObjectReference> { Value = exchangeObject.ObjectId };
               case HiXCollectionReference hiXCollectionReference:
                  return new FilterValue<HiXCollectionReference> { Value = hiXCollectionReference };
               // A list is recognized by its first element only. Items without an ObjectId are
               // skipped, the ClassId is taken from the first valid id, and a list with no valid
               // ids yields an empty reference.
               case IList list when list.Cast<object>().FirstOrDefault() is IObjectModel || list.Cast<object>().FirstOrDefault() is ExchangeObject:
                  HiXCollectionReference ids = null;
                  list.Cast<object>().ForEach(obj => {
                     HiXObjectReference id = (obj as IObjectModel)?.ObjectId ?? (obj as ExchangeObject)?.ObjectId;
                     if(id == null) {
                        return;
                     }
                     if(ids == null) {
                        ids = new HiXCollectionReference(id.ClassId);
                     }
                     ids.Add(id);
                  });
                  return new FilterValue<HiXCollectionReference> { Value = ids ?? new HiXCollectionReference() };
               case DateTime dateTime:
                  return new FilterValue<DateTime> { Value = dateTime };
               case TimeSpan timeSpan:
                  return new FilterValue<TimeSpan> { Value = timeSpan };
               case string str:
                  return new FilterValue<string> { Value = str };
               case int i:
                  return new FilterValue<int> { Value = i };
               case float f:
                  return new FilterValue<float> { Value = f };
               case double d:
                  return new FilterValue<double> { Value = d };
               case decimal dec:
                  return new FilterValue<decimal> { Value = dec };
               case bool b:
                  return new FilterValue<bool> { Value = b };
               default:
                  return null;
            }
         }
      }
      private string _pageId;
      #endregion

      #endregion

      #region Filter logic
      /// <summary>
      /// For an empty root All returns true, so both flags become true. Example: two groups, one
      /// with an active filter and neither fully active, gives IsAllFilterActive false and
      /// IsAnyFilterActive true.
      /// </summary>
      internal void OnFilterChanged(object sender, ObjectChangedEventArgs<List<FilterExpression>> e) {
         IsAllFilterActive = this.All(filterGroup => filterGroup.IsAllFilterActive);
         IsAnyFilterActive = IsAllFilterActive || this.Any(filterGroup => filterGroup.IsAnyFilterActive);
         OnPropertyChanged(nameof(IsAllFilterActive));
         OnPropertyChanged(nameof(IsAnyFilterActive));

         Filter filter = (Filter) sender;
         ViewModel viewModel = BindingContext as ViewModel;
         if(viewModel != null) {
            _changedFilters[filter] = viewModel.OnFilterChangedAsync(filter, e.CurrentObject);
         }
         // Cancel previous task
         _applyFilterCancellationTokenSource?.Cancel();
         _applyFilterCancellationTokenSource = new CancellationTokenSource();
         CancellationToken token = _applyFilterCancellationTokenSource.Token;

         // Marks this filter as initialized, which the wait in SetPageId depends on.
         filter.InitializeCompletionSource.TrySetResult(true);

         Device.InvokeOnMainThreadAsync(async () => {
            // All pending changes await the same gate; a None result falls through the switch and
            // applies nothing.
            FilterCompletionResult result = await ApplyFilterTaskCompletionSource.Task;
            if (!token.IsCancellationRequested) {
               switch (result) {
                  case FilterCompletionResult.ApplyOnly:
                     await ApplyFilters();
                     break;
                  case FilterCompletionResult.ApplyAndPersist:
                     await ApplyFilters();
                     PersistFiltersSelectedObject();
                     break;
               }
            }


            async Task ApplyFilters() {
               // Data Filters with "OR" are grouped so in case of multiple filters the sender overrides the other filterExpressions.
               // Filters with an "AND" group are present all by default so if filters are combined they also aren't merged.
               FilterSet filterSet = new FilterSet(FilterType);
               // With And, group sets are added only when every group is fully active, otherwise
               // the set stays empty. With Or, only groups with an active filter are added.
               // Example: three groups where only the second is active gives a set holding just
               // the second group's set.
               switch(FilterType) {
                  case FilterType.And:
                     if(IsAllFilterActive) {
                        this.ForEach(filterGroup => filterSet.Filters.Add(filterGroup.FilterSet));
                     }
                     break;
                  case FilterType.Or:
                     if(IsAnyFilterActive) {
                        this.Where(filterGroup => filterGroup.IsAnyFilterActive).ForEach(filterGroup => filterSet.Filters.Add(filterGroup.FilterSet));
                     }
                     break;
               }

               // Waits for every view model filter-change task, then passes all changed filters,
               // all filters and the combined set.
               await Task.WhenAll(_changedFilters.Values);
               if(viewModel != null) {
                  await viewModel.ApplyFilterAsync(_changedFilters.Keys.ToList(), this.SelectMany(filterGroup => filterGroup), filterSet);
               }
            }
         }).ThrowExceptionOnMainThread();
      }
      private CancellationTokenSource _applyFilterCancellationTokenSource;
      #endregion

      #region Layout
      private void CreateTableRoot() {
         // Group sections are inserted into this layout by OnCollectionChanged, in group order.
         FiltersRoot = new StackLayout {
            BindingContext = this
         };
      }
      #endregion

      #region Touch handling
      /// <summary>
      /// Changes made while the view is open wait on this new source until the view closes.
      /// </summary>
      internal void OnFiltersViewOpened() {
         ApplyFilterTaskCompletionSource = new TaskCompletionSource<FilterCompletionResult>();
      }
      /// <summary>
      /// The result first reaches applies waiting on the current gate. For None they apply nothing;
      /// the gate is then replaced by an already completed ApplyAndPersist and the values are
      /// reset, so changes after that apply and persist without waiting.
      /// </summary>
      internal void OnFiltersViewClosed(FilterCompletionResult result) {
         ApplyFilterTaskCompletionSource.TrySetResult(result);
         if(result == FilterCompletionResult.None) {
            ApplyFilterTaskCompletionSource = new TaskCompletionSource<FilterCompletionResult>();
            ApplyFilterTaskCompletionSource.TrySetResult(FilterCompletionResult.ApplyAndPersist);
            ResetFiltersSelectedObject();
         }
      }
      private void OnPrimaryFilterPressed(object sender, EventArgs e) {
         // Changes made after pressing a primary filter wait until OnPrimaryFilterClosed completes
         // this source.
         ApplyFilterTaskCompletionSource = new TaskCompletionSource<FilterCompletionResult>();
      }
      private void OnPrimaryFilterClosed(object sender, EventArgs e) {
         // Closing a primary filter always applies and persists.
         ApplyFilterTaskCompletionSource.TrySetResult(FilterCompletionResult.ApplyAndPersist);
      }
      #endregion
   }
}
