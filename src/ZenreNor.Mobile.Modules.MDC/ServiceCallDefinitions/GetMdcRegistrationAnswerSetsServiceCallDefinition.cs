/*
 * Fetches the answer sets of one MDC registration as a paged collection. The registration
 * reference captured at construction is passed to the service's GetMdcRegistrationAnswerSetsAsync,
 * together with query options built from the "MdcAnswerSetTemplate" template and the answer set
 * view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.MDC.Constants;
using ZenreNor.PlatformServices.MDC.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMdcServiceAsync), nameof(IMdcServiceAsync.GetMdcRegistrationAnswerSetsAsync))]
    [RequiresHasDataTemplate("MdcAnswerSetTemplate")]
    public class GetMdcRegistrationAnswerSetsServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IMdcServiceAsync>
    {
        private readonly HiXObjectReference _mdcRegistrationId;

        public GetMdcRegistrationAnswerSetsServiceCallDefinition(HiXObjectReference mdcRegistrationId)
        {
            _mdcRegistrationId = mdcRegistrationId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Context;

        protected override string ResultClassId => "MDC_ANSWERSET";

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, "MdcAnswerSetTemplate", Views.MdcAnswerSetView, ServiceDataOptions.All);
            // The awaited service result is returned unchanged.
            return await GetService(context).GetMdcRegistrationAnswerSetsAsync(_mdcRegistrationId, queryOptions);
        }
    }
}
