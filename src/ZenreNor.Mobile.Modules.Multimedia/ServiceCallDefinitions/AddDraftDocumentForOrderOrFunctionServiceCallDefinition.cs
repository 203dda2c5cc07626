/*
 * Registers a captured photo as a draft document attached to an order or function, identified by
 * an accession reference, through IMultiMediaServiceAsync. The three-argument constructor stores
 * the configuration, accession and photo. ExecuteCallAsync sends the photo's Result with
 * MultimediaDraftDocument view options and awaits the service's ExchangeObject. Unlike
 * AddDraftDocumentServiceCallDefinition, it passes the accession as an extra argument.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMultiMediaServiceAsync), nameof(IMultiMediaServiceAsync.AddDraftDocumentForOrderOrFunctionAsync))]
    public class AddDraftDocumentForOrderOrFunctionServiceCallDefinition
        : HasServiceCallDefinition<IMultiMediaServiceAsync, ExchangeObject>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _configId;
        private readonly PhotoResult _draftImage;
        private readonly HiXObjectReference _accessionId;

        protected override string ResultClassId { get; } = "MULTIMED_MULTDRFT";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.AllowOnlineAndOffline;
        /// <summary>
        /// Leaves every field null, and ExecuteCallAsync reads _draftImage.Result, so only
        /// instances built with the three-argument constructor can run the call.
        /// </summary>
        public AddDraftDocumentForOrderOrFunctionServiceCallDefinition()
        {
        }
        public AddDraftDocumentForOrderOrFunctionServiceCallDefinition(HiXObjectReference configId, HiXObjectReference accessionId, PhotoResult draftImage)
        {
            _configId = configId;
            _draftImage = draftImage;
            _accessionId = accessionId;
        }
        public IEnumerable<CacheInput> Inputs => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Store;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, "MultimediaDraftDocument", serviceDataOptions: ServiceDataOptions.SynchronizeObjectHandle);
            // ConfigureAwait(false) keeps the continuation off the captured synchronization
            // context.
            return await GetService(context).AddDraftDocumentForOrderOrFunctionAsync(_configId, _accessionId, _draftImage.Result, viewOptions).ConfigureAwait(false);
        }
    }
}
