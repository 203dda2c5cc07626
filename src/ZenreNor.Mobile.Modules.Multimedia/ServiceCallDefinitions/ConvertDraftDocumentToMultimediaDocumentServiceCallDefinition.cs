/*
 * Turns the drafts named by a collection reference into a regular multimedia document with a
 * category, body part, laterality and name, through IMultiMediaServiceAsync. The definition uses
 * the result-less HasServiceCallDefinition base, so ExecuteCallAsync only awaits completion and
 * keeps nothing the service returns.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMultiMediaServiceAsync), nameof(IMultiMediaServiceAsync.ConvertDraftDocumentToMultimediaDocumentAsync))]
    public class ConvertDraftDocumentToMultimediaDocumentServiceCallDefinition
        : HasServiceCallDefinition<IMultiMediaServiceAsync>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Identifies the drafts to convert; the same reference is passed straight to the service.
        /// </summary>
        private readonly HiXCollectionReference _draftIds;
        private readonly HiXObjectReference _categoryId;
        private readonly HiXObjectReference _bodyPartId;
        private readonly HiXObjectReference _lateralityId;
        private readonly string _documentName;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.AllowOnlineAndOffline;
        /// <summary>
        /// This constructor sets no fields and skips the SetClassId call, so an instance built this
        /// way has neither the draft references nor the grouped-collection class id.
        /// </summary>
        public ConvertDraftDocumentToMultimediaDocumentServiceCallDefinition()
        {
        }
        public ConvertDraftDocumentToMultimediaDocumentServiceCallDefinition(HiXCollectionReference draftIds, HiXObjectReference categoryId, HiXObjectReference bodyPartId, HiXObjectReference lateralityId, string documentName)
        {
            _draftIds = draftIds;
            _categoryId = categoryId;
            _bodyPartId = bodyPartId;
            _lateralityId = lateralityId;
            _documentName = documentName;
            // The new document joins the patient's grouped documents: its commit drops their list from the read cache.
            ((ISupportSetClassId)this).SetClassId("MULTIMED_GROUPEDCOLL");
        }
        public IEnumerable<CacheInput> Inputs => null;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Store;

        protected override async Task ExecuteCallAsync(ServiceCallContext context)
        {
            // All five values go through unchanged; a null category, body part, laterality or name
            // is not checked here.
            await GetService(context).ConvertDraftDocumentToMultimediaDocumentAsync(_draftIds, _categoryId, _bodyPartId, _lateralityId, _documentName).ConfigureAwait(false);
        }
    }
}
