/*
 * Fetches bed occupation for a set of organisational units, optionally narrowed by ward location
 * and planned admittances, and builds its objects with BedOccupationWithHeaderFactory. The
 * attributes declare the service operation and the "BedOccupationDataTemplate_V2" data template
 * the call depends on, and ExecuteCallAsync uses that same template when building query options.
 * The service's result model goes through the base ProcessBedOccupationResult, so a null model
 * becomes an empty result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Admittance.Constants;
using ZenreNor.Mobile.Modules.Admittance.Factories;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IAdmittanceServiceAsync), nameof(IAdmittanceServiceAsync.GetBedOccupationForOrganisationalUnitsAsync))]
    [RequiresHasDataTemplate("BedOccupationDataTemplate_V2")]
    internal class GetBedOccupationForOrganisationalUnitsServiceCallDefinition : GetBedOccupationBaseServiceCallDefinition
    {
        private readonly HiXCollectionReference _organisationalUnitIds;

        public GetBedOccupationForOrganisationalUnitsServiceCallDefinition(IEnumerable<IOrganisationalUnit> organisationalUnits, ILocation wardLocation, bool showPlannedAdmittances)
            : base(wardLocation, showPlannedAdmittances)
        {
            // The unit collection reference, tagged with class id "OPNAME_EENHEID", is built once
            // here and reused on every execution.
            _organisationalUnitIds = organisationalUnits.ToHiXCollectionReference("OPNAME_EENHEID");
        }

        protected override async Task<BedOccupationResult> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template name must match the RequiresHasDataTemplate attribute on the class.
            var queryOptions = CreateQueryOptions(context, "BedOccupationDataTemplate_V2", Views.BedOccupationView);
            var resultModel = await GetService(context).GetBedOccupationForOrganisationalUnitsAsync(_organisationalUnitIds, _wardLocationId, _showPlannedAdmittances, queryOptions);
            return ProcessBedOccupationResult(resultModel);
        }

        /// <summary>
        /// Overriding the factory makes both the my-bed and the general occupation lists use the
        /// header-producing factory.
        /// </summary>
        protected override BedOccupationFactory CreateBedOccupationFactory(System.Func<Enums.MyBedState?> bedStateCallback)
        {
            return new BedOccupationWithHeaderFactory(bedStateCallback);
        }
    }
}
