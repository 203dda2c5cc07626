/*
 * Loads one multimedia document as an ExchangeObject through the MultimediaImageCollection view of
 * the MultimediaDocumentMetaData_V2 template. Like the full-stream and thumbnail definitions, it
 * uses result class MULTIMED_MULTMDOC, Level SessionOpened and the same GetMultiMediaDocumentAsync
 * call.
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
    internal class GetPrintCollectionForDocumentServiceCallDefinition : HasServiceCallDefinition<IMultiMediaServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    { 
        /// <summary>
        /// Document reference handed unchanged to GetMultiMediaDocumentAsync; it is not checked for
        /// null.
        /// </summary>
        private readonly HiXObjectReference _documentId;

        protected override sealed string ResultClassId => "MULTIMED_MULTMDOC";

        public GetPrintCollectionForDocumentServiceCallDefinition(HiXObjectReference documentId)
        {
            _documentId = documentId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SessionOpened;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, "MultimediaDocumentMetaData_V2", ApplicationInfo.ApplicationViewFolder + "MultimediaImageCollection");
            // No data options are passed to CreateViewOptions, so Default is assigned here before
            // the options reach GetMultiMediaDocumentAsync.
            viewOptions.DataOptions = ServiceDataOptions.Default;
            return await GetService(context).GetMultiMediaDocumentAsync(_documentId, viewOptions);
        }

        public IEnumerable<CacheInput> Inputs => null;
    }
}
