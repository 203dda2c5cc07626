/*
 * Retrieves admittance periods that match a ward location, physician and specialism, optionally
 * including co-practitioners. Results are sorted by location, admittance date and patient list
 * name. The base class turns the filter into the inherited _wardLocationId, _physicianId,
 * _specialismId and _includeCoPractitioners fields and builds the query options. This class adds
 * the sort order and makes the service call.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    /// <summary>CDO definition for retrieving the clinical patients for a ward location, physician and specialism.</summary>
    [RequiresHasOperation(
        typeof(IAdmittanceServiceAsync),
        nameof(IAdmittanceServiceAsync.GetAdmittancePeriodsForWardLocationPhysicianAndSpecialismAsync))]
    internal class GetClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallDefinition :
        GetClinicalPatientsForWardLocationPhysicianAndSpecialismServiceBaseCallDefinition
    {
        /// <summary>Constructor</summary>
        /// <param name="admittanceFilterData">contains the filters</param>
        public GetClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallDefinition(
            IAdmittanceFilter admittanceFilterData)
            : base(admittanceFilterData)
        {
        }

        private GetClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallDefinition()
        {
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The base helper builds the query options from the context.
            var queryOptions = CreateServiceQueryOptions(context);
            // This assignment overrides any sort order the base helper may have set.
            queryOptions.SortOptions = CreateSortOptions();
            
            // The four filter fields come from the base class and are forwarded unchanged in the
            // order the service method expects.
            return await GetService(context)
                .GetAdmittancePeriodsForWardLocationPhysicianAndSpecialismAsync(
                    _wardLocationId,
                    _physicianId,
                    _specialismId,
                    _includeCoPractitioners,
                    queryOptions);
        }

        /// <summary>
        /// Uses the same three sort keys, in the same priority, as
        /// GetClinicalPatientServiceCallDefinition, so both patient lists come out in the same
        /// order.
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
