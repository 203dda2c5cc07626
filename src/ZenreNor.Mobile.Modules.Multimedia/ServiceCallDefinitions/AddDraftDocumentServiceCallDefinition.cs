/*
 * Registers a captured photo as a draft document for a multimedia configuration, with no order or
 * accession link, through IMultiMediaServiceAsync. The two-argument constructor stores the
 * configuration reference and the photo. ExecuteCallAsync passes the photo's Result with
 * MultimediaDraftDocument view options and awaits the resulting ExchangeObject. It uses the same
 * class id string and access mode as the order-or-function variant.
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
    [RequiresHasOperation(typeof(IMultiMediaServiceAsync), nameof(IMultiMediaServiceAsync.AddDraftDocumentAsync))]
    public class AddDraftDocumentServiceCallDefinition
        : HasServiceCallDefinition<IMultiMediaServiceAsync, ExchangeObject>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _configId;
        private readonly PhotoResult _draftImage;

        protected override string ResultClassId { get; } = "MULTIMED_MULTDRFT";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.AllowOnlineAndOffline;
        /// <summary>
        /// No field is set here, and ExecuteCallAsync dereferences _draftImage, so the call needs
        /// an instance built with the two-argument constructor.
        /// </summary>
        public AddDraftDocumentServiceCallDefinition()
        {
        }
        public AddDraftDocumentServiceCallDefinition(HiXObjectReference configId, PhotoResult draftImage)
        {
            _configId = configId;
            _draftImage = draftImage;
        }
        /// <summary>
        /// Null means this call supplies no cache inputs of its own.
        /// </summary>
        public IEnumerable<CacheInput> Inputs => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Store;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, "MultimediaDraftDocument", serviceDataOptions: ServiceDataOptions.SynchronizeObjectHandle);
            return await GetService(context).AddDraftDocumentAsync(_configId, _draftImage.Result, viewOptions).ConfigureAwait(false);
        }
    }
}
