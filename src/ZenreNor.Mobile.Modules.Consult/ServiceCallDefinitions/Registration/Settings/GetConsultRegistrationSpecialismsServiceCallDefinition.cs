/*
 * Looks up specialisms for one consult registration. A registration reference is captured at
 * construction. Executing the definition builds query options for the specialism view from the
 * call context and sends both to the registration service's specialism lookup, then awaits and
 * returns its collection.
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
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.GetSpecialismsLookupForRegistrationAsync))]
    internal class GetConsultRegistrationSpecialismsServiceCallDefinition : HasCollectionServiceCallDefinition<IConsultRegistrationServiceAsync>
    {
        private HiXObjectReference _consultRegistrationId { get; set; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Required;

        /// <summary>
        /// The class id string does not follow the class name, so any code that matches on class id
        /// must use this exact value.
        /// </summary>
        protected override string ResultClassId => "CSZISLIB_SPEC";

        public GetConsultRegistrationSpecialismsServiceCallDefinition(HiXObjectReference consultRegistrationId)
        {
            _consultRegistrationId = consultRegistrationId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions options = CreateQueryOptions(context, null, Views.ConsultSpecialismView);
            return await GetService(context).GetSpecialismsLookupForRegistrationAsync(_consultRegistrationId, options);
        }
    }
}
