/*
 * Lists the ward locations that belong to a given set of organisational units, using the
 * admittance location data template and the ward locations view for the admittance filter. Data
 * access is LocalFirst and no caching is configured. The result class id matches the current-user
 * ward location call, so both produce the same kind of location records.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Admittance.Constants;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IAdmittanceServiceAsync), nameof(IAdmittanceServiceAsync.GetWardLocationsForOrganisationalUnitsAsync))]
    [RequiresHasDataTemplate("AdmittanceLocationDataTemplate")]
    internal class GetWardLocationsFromOrganisationalUnitsServiceCallDefinition : HasCollectionServiceCallDefinition<IAdmittanceServiceAsync>
    {
        /// <summary>
        /// Built once in the constructor with the same "OPNAME_EENHEID" class id used by the bed
        /// occupation call for organisational units.
        /// </summary>
        private readonly HiXCollectionReference _organisationalUnitIds;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Frontend;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.LocalFirst;
        protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.None;

        protected override string ResultClassId => "CSZISLIB_LOCATION";

        public GetWardLocationsFromOrganisationalUnitsServiceCallDefinition(IEnumerable<IOrganisationalUnit> organisationalUnits)
        {
            _organisationalUnitIds = organisationalUnits.ToHiXCollectionReference("OPNAME_EENHEID");
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template name matches the RequiresHasDataTemplate attribute above.
            var queryOptions = CreateQueryOptions(context, "AdmittanceLocationDataTemplate", Views.WardLocationsForAdmittanceFilterView);

            return await GetService(context).GetWardLocationsForOrganisationalUnitsAsync(_organisationalUnitIds, queryOptions);
        }
    }
}
