/*
 * Looks up the consult types that apply to one consult registration. The registration reference is
 * fixed at construction. Each execution builds query options for the consult type view from the
 * call context, then asks the registration service for the lookup with that reference. The awaited
 * collection is returned as the service gives it.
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
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.GetConsultTypesLookupForRegistrationAsync))]
    internal class GetConsultRegistrationConsultTypesServiceCallDefinition : HasCollectionServiceCallDefinition<IConsultRegistrationServiceAsync>
    {
        /// <summary>
        /// Set only by the constructor and not checked for null before it is passed to the service.
        /// </summary>
        private HiXObjectReference _consultRegistrationId { get; set; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Required;

        protected override string ResultClassId => "CONSULT_TYPE";

        public GetConsultRegistrationConsultTypesServiceCallDefinition(HiXObjectReference consultRegistrationId)
        {
            _consultRegistrationId = consultRegistrationId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions options = CreateQueryOptions(context, null, Views.ConsultTypeView);
            return await GetService(context).GetConsultTypesLookupForRegistrationAsync(_consultRegistrationId, options);
        }
    }
}
