/*
 * Marks a set of draft documents expired through SetDraftDocumentsStatusToExpiredAsync and returns
 * nothing. It is the only public definition shown and the only one declaring Write data access. It
 * overrides no ResultClassId, and its RequiresHasOperation attribute names that service operation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMultiMediaServiceAsync), nameof(IMultiMediaServiceAsync.SetDraftDocumentsStatusToExpiredAsync))]
    public class RemoveDraftDocumentServiceCallDefinition : HasServiceCallDefinition<IMultiMediaServiceAsync>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Collection reference of draft ids. It is null after the parameterless constructor and is
        /// passed unchanged to the service either way.
        /// </summary>
        private readonly HiXCollectionReference _draftIds;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Write;

        public RemoveDraftDocumentServiceCallDefinition()
        {
        }

        public RemoveDraftDocumentServiceCallDefinition(HiXCollectionReference draftIds)
        {
            _draftIds = draftIds;
        }

        public IEnumerable<CacheInput> Inputs => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SessionOpened;

        protected override async Task ExecuteCallAsync(ServiceCallContext context)
        {
            await GetService(context).SetDraftDocumentsStatusToExpiredAsync(_draftIds);
        }
    }
}
