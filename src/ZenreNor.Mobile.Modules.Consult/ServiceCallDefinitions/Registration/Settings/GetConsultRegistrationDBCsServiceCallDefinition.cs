/*
 * Looks up DBC entries for one consult registration, using the registration reference given at
 * construction and query options for the consult DBC view. It differs from the other registration
 * lookups by deriving from the paged collection base, so any paging behaviour comes from that base
 * rather than from this class.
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
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.GetDBCsLookupForRegistrationAsync))]
    internal class GetConsultRegistrationDBCsServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IConsultRegistrationServiceAsync>
    {
        private HiXObjectReference _consultRegistrationId { get; set; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Required;

        protected override string ResultClassId => "EPISODE_DBCPER";

        public GetConsultRegistrationDBCsServiceCallDefinition(HiXObjectReference consultRegistrationId)
        {
            _consultRegistrationId = consultRegistrationId;
        }

        /// <summary>
        /// The service result is awaited and returned as is, with no filtering or mapping here.
        /// </summary>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions options = CreateQueryOptions(context, null, Views.ConsultDBCView);
            return await GetService(context).GetDBCsLookupForRegistrationAsync(_consultRegistrationId, options);
        }
    }
}
