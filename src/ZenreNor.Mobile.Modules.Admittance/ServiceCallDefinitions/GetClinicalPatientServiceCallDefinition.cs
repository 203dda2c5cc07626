/*
 * Lists the admittance periods for the ward chosen in a filter, sorted by location short
 * description, then admittance date, then patient list name. The ward code is read from the filter
 * when the object is constructed. If no ward is selected, ExecuteCallAsync returns an empty
 * OPNAME_OPNMUT collection without contacting the service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Admittance.FilterOptions;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    internal class GetClinicalPatientServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IAdmittanceServiceAsync>
    {
        private const string DataTemplate = @"AdmittancePeriodDataTemplate";

        /// <summary>
        /// The view path is built from the application's view folder and is internal static so
        /// other code in the module can refer to it.
        /// </summary>
        internal static readonly string ClinicalPatientsView = ApplicationInfo.ApplicationViewFolder + @"PatientsByWard";

        private readonly string _wardId;

        protected override string ResultClassId { get; } = @"OPNAME_OPNMUT";

        public GetClinicalPatientServiceCallDefinition(IAdmittanceFilter admittanceFilterData)
        {
            // If the filter's ward option is not a WardFilterOption, or is null, _wardId stays
            // null. The filter object itself must not be null.
            if (admittanceFilterData.WardFilterOption is WardFilterOption filterOption)
            {
                // With no selection, the code is null and the call later yields an empty result.
                _wardId = filterOption?.Selected?.Code;
            }
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllThenFirstSuccess;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // A missing or empty ward code short-circuits here, so no service request is made.
            if (string.IsNullOrEmpty(_wardId))
            {
                // The empty collection uses the same class id as ResultClassId, so callers get an
                // empty result of the expected type.
                return new ExchangeCollection(@"OPNAME_OPNMUT");
            }

            // The ward code is wrapped as an object reference of class OPNAME_AFDELING to act as
            // the department filter.
            var filter = new HiXObjectReference(@"OPNAME_AFDELING", _wardId);
            var queryOptions = CreateQueryOptions(context, DataTemplate, ClinicalPatientsView);
            // Assigning SortOptions after the options are built replaces any sort order they
            // already had.
            queryOptions.SortOptions = CreateSortOptions();
            return await GetService(context).GetAdmittancePeriodsForDepartmentAsync(filter, queryOptions);
        }

        /// <summary>
        /// The order of the Add calls sets sort priority: location first, admittance date second,
        /// patient list name last.
        /// </summary>
        private SortOptionItems CreateSortOptions()
        {
            var items = new SortOptionItems();
            items.Add(new SortOption(@"Locatie.Korte_Omschrijving"));
            items.Add(new SortOption(@"Opname.OpnameDatum"));
            items.Add(new SortOption(@"Opname.Patient.Naam.Lijstnaam"));
            return items;
        }
    }
}
