/*
 * Requests the patient's multimedia documents at the encounter level, building query options from
 * only the "MultiMediaDocument" data template with no sort or filter added. The class takes no
 * constructor input, so every instance issues the same query.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    internal class GetDocumentsServiceCallDefinition : HasCollectionServiceCallDefinition<IMultiMediaServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Encounter;

        protected override string ResultClassId { get; } = "MULTIMED_MULTMDOC";

        public GetDocumentsServiceCallDefinition()
        {
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, "MultiMediaDocument");

            return await GetService(context).GetMultimediaDocumentsForPatientAsync(queryOptions).ConfigureAwait(continueOnCapturedContext: false);
        }
    }
}
