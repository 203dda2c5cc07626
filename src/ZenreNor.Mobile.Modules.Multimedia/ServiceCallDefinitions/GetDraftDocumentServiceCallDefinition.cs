/*
 * Retrieves a single draft document by reference from the multimedia service, using the
 * "MultimediaDraftDocument" data template and the application's "MultimediaDraftImage" view. Its
 * attribute ties it to the GetDraftDocumentAsync operation, and data options are raised to
 * unlimited before the call is made.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    [RequiresHasOperationAttribute(typeof(IMultiMediaServiceAsync), nameof(IMultiMediaServiceAsync.GetDraftDocumentAsync))]
    internal class GetDraftDocumentServiceCallDefinition : HasServiceCallDefinition<IMultiMediaServiceAsync, ExchangeObject>,
        ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _documentId;

        public GetDraftDocumentServiceCallDefinition(HiXObjectReference documentId)
        {
            _documentId = documentId;
        }

        /// <summary>
        /// The default for an IEnumerable is null, so no cache inputs are supplied.
        /// </summary>
        public IEnumerable<CacheInput> Inputs => default;
        protected override string ResultClassId => "MULTIMED_MULTDRFT";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Encounter;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, "MultimediaDraftDocument",
                ApplicationInfo.ApplicationViewFolder + "MultimediaDraftImage");
            
            // Set after CreateViewOptions, so it overrides whatever data options that helper
            // produced.
            viewOptions.DataOptions = ServiceDataOptions.Unlimited;
            
            return await GetService(context).GetDraftDocumentAsync(_documentId, viewOptions).ConfigureAwait(continueOnCapturedContext: false);
        }
    }
}
