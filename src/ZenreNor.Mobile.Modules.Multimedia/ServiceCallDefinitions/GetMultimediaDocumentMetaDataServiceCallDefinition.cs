/*
 * Loads one multimedia document's metadata as an ExchangeObject and lets the caller choose the
 * view. ExecuteCallAsync starts from view options built on the MultimediaDocumentMetaData_V2
 * template and swaps in the requested view when one was given. It then forces default data options
 * before calling GetMultiMediaDocumentAsync.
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
    internal class GetMultimediaDocumentMetaDataServiceCallDefinition : HasServiceCallDefinition<IMultiMediaServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _documentId;
        /// <summary>
        /// Bare view name, without the folder. Null keeps whatever view CreateViewOptions set for
        /// the template.
        /// </summary>
        private readonly string _viewName;

        protected override sealed string ResultClassId => "MULTIMED_MULTMDOC";

        public GetMultimediaDocumentMetaDataServiceCallDefinition(HiXObjectReference documentId, string viewName = null)
        {
            _documentId = documentId;
            _viewName = viewName;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SessionOpened;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, "MultimediaDocumentMetaData_V2");
            if(_viewName != null)
            {
                // Example: viewName "MultimediaFullStream" yields ApplicationViewFolder +
                // "MultimediaFullStream", the same view the full-stream definition requests.
                viewOptions.ViewName = ApplicationInfo.ApplicationViewFolder + _viewName;
            }
            viewOptions.DataOptions = ServiceDataOptions.Default;
            return await GetService(context).GetMultiMediaDocumentAsync(_documentId, viewOptions);
        }

        public IEnumerable<CacheInput> Inputs => null;
    }
}
