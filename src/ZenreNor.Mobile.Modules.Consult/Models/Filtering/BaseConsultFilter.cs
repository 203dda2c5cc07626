/*
 * Builds the shared consult report filter model and turns the user's selections into a FilterSet.
 * The constructor builds one Or group through the virtual AddFilters. RegisterFilterListeners
 * links each filter id to an update method, and InitializeFilterDataAsync loads the option lists
 * and pushes them into the filters. Selected values live on the filter options themselves and are
 * read back through private properties, so DetermineFilterSet always reflects the latest listener
 * updates. Subclasses extend each step by overriding it and calling the base.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Consult.Extensions;
using ZenreNor.Mobile.Modules.Consult.Models.Filtering.FilterData;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Consult.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Consult.Models.Filtering
{
    /// <summary>
    /// Base class for default filters of both constellations
    /// </summary>
    public abstract class BaseConsultFilter : Notifier
    {
        /// <summary>
        /// Resource service
        /// </summary>
        protected IResourceService ResourceService =>
            ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Filter data
        /// </summary>
        protected object ConsultReportFilterData { get; set; }

        /// <summary>
        /// Created in AddFilters, which runs from the constructor; every setter of a selection or
        /// items source below relies on these being non-null.
        /// </summary>
        private CollectionFilterOption _consultTypeFilter;
        private CollectionFilterOption _resultCategoriesFilter;

        /// <summary>
        /// Reads null when nothing, or something other than a List&lt;object&gt;, is selected; the
        /// setter writes straight to the option and needs it created.
        /// </summary>
        private List<object> SelectedConsultTypes
        {
            get => _consultTypeFilter?.SelectedObject as List<object>;
            set => _consultTypeFilter.SelectedObject = value;
        }

        private List<object> SelectedResultCategories
        {
            get => _resultCategoriesFilter?.SelectedObject as List<object>;
            set => _resultCategoriesFilter.SelectedObject = value;
        }

        /// <summary>
        /// Collection of filter groups
        /// </summary>
        public IEnumerable<FilterGroup> FilterGroups
        {
            get => _filterGroups;
            private set
            {
                _filterGroups = value;
                RaisePropertyChanged(nameof(FilterGroups));
            }
        }

        private IEnumerable<FilterGroup> _filterGroups = new List<FilterGroup>();

        /// <summary>
        /// Registry which maps a filter to their own listener
        /// </summary>
        public FilterListenerRegistry FilterListenerRegistry = new FilterListenerRegistry();

        /// <summary>
        /// Constructor
        /// </summary>
        public BaseConsultFilter()
        {
            // AddFilters is virtual and runs here, so subclass overrides execute before the
            // subclass constructor body; they can use field initializers but nothing that
            // constructor sets.
            FilterGroups = CreateReportFilterGroup();
        }

        /// <summary>
        /// Logic to register which filters are linked and what they relate to
        /// </summary>
        public virtual void RegisterFilterListeners()
        {
            // The keys must match the ids given to the filter options in AddFilters and the keys
            // BaseConsultFilterData reads from its data.
            FilterListenerRegistry.RegisterFilterListener<List<object>>("ConsultTypes",
                obj => UpdateConsultTypes(obj));
            FilterListenerRegistry.RegisterFilterListener<List<object>>("Onderzoekscategorieen",
                obj => UpdateResultCategories(obj));
        }

        /// <summary>
        /// Sets default filter values
        /// </summary>
        public virtual async Task InitializeFilterDataAsync()
        {
            // Order matters: filling reads ConsultReportFilterData, which only the retrieve step
            // sets; the base retrieve does nothing, so the data stays null and filling is skipped
            // unless a subclass loads it.
            await RetrieveAndSetReportFilterDataAsync();
            FillFiltersWithFilterData();
        }

        /// <summary>
        /// Retrievs and sets filter data
        /// </summary>
        public virtual async Task RetrieveAndSetReportFilterDataAsync()
        {
            await Task.FromResult(0);
        }

        private IEnumerable<FilterGroup> CreateReportFilterGroup()
        {
            var filterGroups = new List<FilterGroup>();
            // A single group with an empty title and FilterType.Or holds every filter option, in
            // the order AddFilters adds them.
            var filterGroup = new FilterGroup(string.Empty, FilterType.Or);
            AddFilters(filterGroup);
            filterGroups.Add(filterGroup);
            return filterGroups;
        }

        /// <summary>
        /// Adds default filters
        /// </summary>
        /// <param name="filterGroup">Filtergroup in which the filters are added</param>
        protected virtual void AddFilters(FilterGroup filterGroup)
        {
            // The option ids here are the same strings used as listener keys and filter data keys;
            // changing one means changing all three.
            _consultTypeFilter = new CollectionFilterOption("ConsultTypes",
                ResourceService.GetResource("Consult", "ConsultTypesTitle"), null, "[Description]", string.Empty,
                new List<object>(), FilterOperator.Contains, true, false, false, false);
            _resultCategoriesFilter = new CollectionFilterOption("Onderzoekscategorieen",
                ResourceService.GetResource("Consult", "ResultsTitle"), null, "[Name]", string.Empty,
                new List<object>(), FilterOperator.Contains, true, false, true, false);

            filterGroup.Add(_consultTypeFilter);
            filterGroup.Add(_resultCategoriesFilter);
        }

        /// <summary>
        /// Determines a filterSet from the filter selection
        /// </summary>
        public virtual FilterSet DetermineFilterSet()
        {
            // The outer set is Or and each non-empty selection adds one nested And set. Example:
            // categories X and Y selected, no consult types, gives Or{ And{CategoryID contains X,
            // CategoryID contains Y} }. With no selection at all the set is returned with no
            // filters.
            var filterSetCollection = new FilterSet(FilterType.Or);

            // A null selection gives a null count, and null > 0 is false, so a missing selection
            // is skipped just like an empty one.
            if (SelectedResultCategories?.Count() > 0)
            {
                filterSetCollection.Filters.Add(CreateResultCategoriesFilterSet());
            }

            if (SelectedConsultTypes?.Count() > 0)
            {
                filterSetCollection.Filters.Add(CreateConsultTypesFilterSet());
            }

            return filterSetCollection;
        }

        /// <summary>
        /// Fill filters with filter data
        /// </summary>
        public virtual void FillFiltersWithFilterData()
        {
            // Only runs when the loaded data is a BaseConsultFilterData; otherwise the items
            // sources are left as they were.
            if (ConsultReportFilterData is BaseConsultFilterData filterData)
            {
                _consultTypeFilter.ItemsSource = filterData.ConsultTypes;
                _resultCategoriesFilter.ItemsSource = DetermineResultCategories(filterData.ResultCategories);
            }
        }

        private IEnumerable<IObjectModel> DetermineResultCategories(IEnumerable<IObjectModel> resultCategories)
        {
            // Drops categories whose first object id is "NONE" from the offered list; every
            // category needs at least one object id for the index to succeed.
            return resultCategories.Where(category => !category.ObjectId.ObjectIds[0].Equals("NONE"));
        }

        private bool UpdateConsultTypes(List<object> newValue)
        {
            // Returns false and leaves the selection alone when the new list holds the same items
            // in the same order; a changed order counts as a change.
            if (!SelectedConsultTypes.SequenceEqual(newValue))
            {
                SelectedConsultTypes = newValue;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the result categories based on the passthrough value using different rules depending on the content of the value
        /// </summary>
        /// <param name="newValue">Values which will be passed through</param>
        protected bool UpdateResultCategories(List<object> newValue)
        {
            if (!SelectedResultCategories.SequenceEqual(newValue))
            {
                // Each value is cast to IObjectModel, so the list must hold only object models. If
                // any selected category has first id "NONE", the selection becomes just that
                // category and all others are dropped; for example [A, NONE, B] becomes [NONE].
                var noneCategory = newValue.FirstOrDefault(x => ((IObjectModel) x).ObjectId.ObjectIds[0].Equals("NONE"));
                if (noneCategory != null)
                {
                    SelectedResultCategories = new List<object> {noneCategory};
                }
                else
                {
                    SelectedResultCategories = newValue;
                }
                return true;
            }

            return false;
        }

        private FilterSet CreateConsultTypesFilterSet()
        {
            // Each selected consult type becomes one ConsultTypeID Contains expression on its
            // first object id, all joined by And.
            var conditions = new FilterSet(FilterType.And);

            foreach (IObjectModel consultType in SelectedConsultTypes)
            {
                var expression = new FilterExpression("EffectiveRegistration.ConsultTypeID", FilterOperator.Contains,
                    new FilterStringValue(consultType.ObjectId.ObjectIds[0]));
                conditions.Filters.Add(expression);
            }

            return conditions;
        }

        private FilterSet CreateResultCategoriesFilterSet()
        {
            // Same shape as the consult type set, using the CategoryID field.
            var conditions = new FilterSet(FilterType.And);

            foreach (IObjectModel resultCategory in SelectedResultCategories)
            {
                var expression = new FilterExpression("CategoryID", FilterOperator.Contains,
                    new FilterStringValue(resultCategory.ObjectId.ObjectIds[0]));
                conditions.Filters.Add(expression);
            }

            return conditions;
        }
    }
}
