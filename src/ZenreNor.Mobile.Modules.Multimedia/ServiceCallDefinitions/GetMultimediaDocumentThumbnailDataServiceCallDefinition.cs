/*
 * Loads one multimedia document as an ExchangeObject through GetMultiMediaDocumentAsync,
 * requesting the MultimediaThumbnailData view under the application view folder with the
 * MultimediaDocumentMetaData_V2 template.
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
    internal class GetMultimediaDocumentThumbnailDataServiceCallDefinition : HasServiceCallDefinition<IMultiMediaServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Reference of the document to fetch. It is passed unchanged to the service, and the
        /// constructor does not check it.
        /// </summary>
        private readonly HiXObjectReference _documentId;

        protected override sealed string ResultClassId => "MULTIMED_MULTMDOC";

        public GetMultimediaDocumentThumbnailDataServiceCallDefinition(HiXObjectReference documentId)
        {
            _documentId = documentId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SessionOpened;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, 
                                                "MultimediaDocumentMetaData_V2", 
                                                ApplicationInfo.ApplicationViewFolder + "MultimediaThumbnailData",
                                                ServiceDataOptions.Optimize);
            viewOptions.DataOptions = ServiceDataOptions.Default;
            // GetSeriesForDocumentServiceCallDefinition requests the same template and view
            // through query options and returns a collection instead of this single object.
            return await GetService(context).GetMultiMediaDocumentAsync(_documentId, viewOptions);
        }

        public IEnumerable<CacheInput> Inputs => null;
    }
}
