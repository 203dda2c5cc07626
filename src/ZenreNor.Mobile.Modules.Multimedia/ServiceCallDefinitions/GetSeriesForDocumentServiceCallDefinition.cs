/*
 * Fetches the series belonging to one multimedia document as an ExchangeCollection via
 * GetPatientSeriesForDocumentAsync. It uses query options on the MultimediaDocumentMetaData_V2
 * template and the MultimediaThumbnailData view, with default data options.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    internal class GetSeriesForDocumentServiceCallDefinition : HasServiceCallDefinition<IMultiMediaServiceAsync, ExchangeCollection>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Identifies the document whose series are requested; passed unchanged to the service.
        /// </summary>
        private readonly HiXObjectReference _documentId;

        protected override sealed string ResultClassId => "MULTIMED_MULTMDOC";

        public GetSeriesForDocumentServiceCallDefinition(HiXObjectReference documentId)
        {
            _documentId = documentId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SessionOpened;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Uses the same template and view as
            // GetMultimediaDocumentThumbnailDataServiceCallDefinition, built here as query options
            // for a collection call.
            var queryOptions = CreateQueryOptions(context, "MultimediaDocumentMetaData_V2", ApplicationInfo.ApplicationViewFolder + "MultimediaThumbnailData");
            queryOptions.DataOptions = ServiceDataOptions.Default;

            return await GetService(context).GetPatientSeriesForDocumentAsync(_documentId, queryOptions);
        }
    }
}
