/*
 * Extends the base consult filter for secondary care with a multi-select specialism list and a
 * single indication picker. Their selections are stored on the filter options and updated through
 * listeners keyed by the option ids. DetermineFilterSet adds them to the base Or set. Filter data
 * comes from either the newer or the legacy secondary care service caller, chosen by
 * ConsultReportDataHolder, and is reused after the first load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.Consult.Models.Filtering.FilterData;
using ZenreNor.Mobile.Modules.Consult.Repositories;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Consult.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Consult.Models.Filtering
{
    /// <summary>
    /// Filter for secondary care
    /// </summary>
    public class SecondaryCareFilter : BaseConsultFilter
    {
        /// <summary>
        /// Holds one object rather than a list, because the indication option is an
        /// ObjectFilterOption.
        /// </summary>
        private object SelectedIndication
        {
            get => _indicationFilter?.SelectedObject;
            set => _indicationFilter.SelectedObject = value;
        }

        private List<object> SelectedSpecialisms
        {
            get => _specialismsFilter?.SelectedObject as List<object>;
            set => _specialismsFilter.SelectedObject = value;
        }

        private CollectionFilterOption _specialismsFilter;
        private ObjectFilterOption _indicationFilter;
        
        /// <inheritdoc />
        public override void RegisterFilterListeners()
        {
            base.RegisterFilterListeners();

            FilterListenerRegistry.RegisterFilterListener<object>("Indicaties",
                obj => UpdateIndication(obj));
            FilterListenerRegistry.RegisterFilterListener<List<object>>("Specialismen",
                obj => UpdateSpecialisms(obj));
        }

        /// <summary>
        /// Updates indication based on the passthrough value
        /// </summary>
        /// <param name="newValue">Values which will be passed through</param>
        protected bool UpdateIndication(object newValue)
        {
            // Equals(object, object) treats two nulls as equal and otherwise uses the value's own
            // Equals.
            if (!Equals(SelectedIndication, newValue))
            {
                SelectedIndication = newValue;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates specialisms based on the passthrough value
        /// </summary>
        /// <param name="newValue">Values which will be passed through</param>
        protected bool UpdateSpecialisms(List<object> newValue)
        {
            // Same order-sensitive comparison as the base updates: a reordered list counts as a
            // change.
            if (!SelectedSpecialisms.SequenceEqual(newValue))
            {
                SelectedSpecialisms = newValue;

                return true;
            }

            return false;
        }

        /// <inheritdoc />
        protected override void AddFilters(FilterGroup filterGroup)
        {
            // Specialisms and indication are added before the base options, so they appear first
            // in the single group.
            _specialismsFilter = new CollectionFilterOption("Specialismen",
                ResourceService.GetResource("Consult", "SpecialismsTitle"), null, "[Code]", string.Empty,
                new List<object>(), FilterOperator.Contains, true, false, true, false);
            _indicationFilter = new ObjectFilterOption("Indicaties",
                ResourceService.GetResource("Consult", "IndicationsTitle"), null,
                "[DiagnoseOmschrijving]", string.Empty, null, null, FilterOperator.Contains, true, false, false, false);

            filterGroup.Add(_specialismsFilter);
            filterGroup.Add(_indicationFilter);
            
            base.AddFilters(filterGroup);
        }

        /// <inheritdoc />
        public override FilterSet DetermineFilterSet()
        {
            // Starts from the base set, so the specialism and indication sets sit beside the
            // consult type and category sets under the same Or.
            var filterSetCollection = base.DetermineFilterSet();

            if (SelectedSpecialisms?.Count() > 0)
            {
                filterSetCollection.Filters.Add(CreateSpecialismFilterSet());
            }

            // An indication whose ObjectId is void adds no filter, the same as having no
            // selection.
            if (SelectedIndication is IObjectModel indication && !indication.ObjectId.IsVoid)
            {
                filterSetCollection.Filters.Add(CreateIndicationFilterSet(indication));
            }

            return filterSetCollection;
        }

        private FilterSet CreateIndicationFilterSet(IObjectModel indication)
        {
            // Wraps the single IndicationID Contains expression, keyed on the indication's first
            // object id, in its own Or set.
            var conditions = new FilterSet(FilterType.Or);

            var expression = new FilterExpression("EffectiveRegistration.IndicationID", FilterOperator.Contains,
                new FilterStringValue(indication.ObjectId.ObjectIds[0]));
            conditions.Filters.Add(expression);

            return conditions;
        }

        private FilterSet CreateSpecialismFilterSet()
        {
            // Unlike the base sets, specialisms are joined by Or; codes S1 and S2 give
            // Or{SpecialismeCode contains S1, SpecialismeCode contains S2}, so a match on either
            // code satisfies it.
            var conditions = new FilterSet(FilterType.Or);

            foreach (IObjectModel specialism in SelectedSpecialisms)
            {
                var expression = new FilterExpression("SpecialismeCode", FilterOperator.Contains,
                    new FilterStringValue(specialism.ObjectId.ObjectIds[0]));
                conditions.Filters.Add(expression);
            }

            return conditions;
        }

        /// <inheritdoc />
        public override async Task RetrieveAndSetReportFilterDataAsync()
        {
            // Data already loaded is kept; a null result leaves it null, so the next call fetches
            // again.
            if (ConsultReportFilterData != null)
            {
                return;
            }

            // Both callers feed the same property; FillFiltersWithFilterData only fills the
            // options when the result is a ConsultSecondaryCareFilterData.
            var serviceCaller = ConsultReportDataHolder.Instance.IsNewReportFilteringAvailable
                ? ConsultReportRepository.Instance.GetSecondaryCareConsultReportFilterDataServiceCaller()
                : ConsultReportRepository.Instance.GetLegacySecondaryCareConsultReportFilterDataServiceCaller();
            var serviceResult = await serviceCaller.ExecuteAsync();

            ConsultReportFilterData = serviceResult.Result;
        }

        /// <inheritdoc />
        public override void FillFiltersWithFilterData()
        {
            // The base fill sits inside this check, so data of any other type leaves all four
            // options unfilled, including consult types and result categories.
            if (ConsultReportFilterData is ConsultSecondaryCareFilterData filterData)
            {
                _specialismsFilter.ItemsSource = filterData.Specialisms;
                _indicationFilter.ItemsSource = filterData.Indications;

                base.FillFiltersWithFilterData();
            }
        }
    }
}
