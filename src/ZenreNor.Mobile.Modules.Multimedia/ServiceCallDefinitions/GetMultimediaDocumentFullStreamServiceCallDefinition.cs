/*
 * Loads one multimedia document by reference as an ExchangeObject, using the
 * MultimediaDocumentMetaData_V2 template with the MultimediaFullStream view and default data
 * options.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    internal class GetMultimediaDocumentFullStreamServiceCallDefinition : HasServiceCallDefinition<IMultiMediaServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _documentId;

        protected override sealed string ResultClassId => "MULTIMED_MULTMDOC";

        public GetMultimediaDocumentFullStreamServiceCallDefinition(HiXObjectReference documentId)
        {
            _documentId = documentId; 
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SessionOpened;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The same GetMultiMediaDocumentAsync call serves the metadata, thumbnail and
            // print-collection definitions beside this one. They differ in view name and data
            // options, so this view choice is what makes the result the full stream.
            var viewOptions = CreateViewOptions(context, "MultimediaDocumentMetaData_V2", ApplicationInfo.ApplicationViewFolder + "MultimediaFullStream", ServiceDataOptions.Default);

            return await GetService(context).GetMultiMediaDocumentAsync(_documentId, viewOptions);
        }
    }
}
