/*
 * Looks up indications for one consult registration. The constructor captures the registration
 * reference, and each execution builds query options for the virtual indication view before
 * passing both to the registration service. Its result class id does not echo the class name, so
 * code that matches results by class id must use that exact string.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Logging;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration.Settings
{
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.GetIndicationsLookupForRegistrationAsync))]
    internal class GetConsultRegistrationIndicationsServiceCallDefinition : HasCollectionServiceCallDefinition<IConsultRegistrationServiceAsync>
    {
        private HiXObjectReference _consultRegistrationId { get; set; }
        /// <summary>
        /// Required, like the other lookups that take a registration reference.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Required;

        protected override string ResultClassId => "DOSSIER_EPDDIAG";

        public GetConsultRegistrationIndicationsServiceCallDefinition(HiXObjectReference consultRegistrationId)
        {
            _consultRegistrationId = consultRegistrationId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions options = CreateQueryOptions(context, null, Views.ConsultVirtualIndicationView);
            return await GetService(context).GetIndicationsLookupForRegistrationAsync(_consultRegistrationId, options);
        }
    }
}
