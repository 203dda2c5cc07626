/*
 * Runs the sorted variant of the clinical patient query. It passes the ward location, physician,
 * specialism and co-practitioner values captured by the base constructor, together with the base's
 * query options, to the sorted admittance-period operation, and returns the service's
 * ExchangeCollection unchanged.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IAdmittanceServiceAsync), nameof(IAdmittanceServiceAsync.GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialismAsync))]
    internal class GetSortedClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallDefinition : GetClinicalPatientsForWardLocationPhysicianAndSpecialismServiceBaseCallDefinition
    {
        public GetSortedClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallDefinition(IAdmittanceFilter admittanceFilterData) : base(admittanceFilterData)
        {
        }
        /// <summary>
        /// Chains to the base parameterless constructor, so every filter reference stays null and
        /// the co-practitioner flag stays false.
        /// </summary>
        private GetSortedClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallDefinition()
        {
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Going through the virtual base method means an override there would change the
            // template and view used for this call.
            var queryOptions = CreateServiceQueryOptions(context);

            return await GetService(context).GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialismAsync(_wardLocationId, _physicianId, _specialismId, _includeCoPractitioners, queryOptions);
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Frontend;
    }
}
