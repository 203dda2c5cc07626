/*
 * Queries multimedia documents as an ExchangeCollection through
 * GetPatientMultimediaDocumentsAsync, using the MultiMediaDocument template, the
 * MultimediaDocument view and Optimize data options. The constructor's action type code decides
 * whether a MultimediaMobileActionType filter is appended. Unlike the other definitions shown
 * here, it does not implement IPerformLiveCallDuringOfflineMode, and its Level is sealed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    /// <summary>
    /// Element is common of <see cref="MultimediaDocument"/>, <see cref="MultimediaImageCollection"/> and <see cref="MultimediaFullStream"/>.
    /// </summary>
    internal class GetMultimediaDocumentServiceCallDefinition : HasServiceCallDefinition<IMultiMediaServiceAsync, ExchangeCollection>, ISupportsCache
    { 
        /// <summary>
        /// Null or empty means no filter. A value such as "X" adds MultimediaMobileActionType Equal
        /// "X", a different field name from the ActionTypeCode filter used for mobile actions.
        /// </summary>
        private readonly string _actionTypeCode;

        protected sealed override string ResultClassId => "MULTIMED_MULTMDOC";

        public GetMultimediaDocumentServiceCallDefinition(string actionTypeCode = "")
        {
            _actionTypeCode = actionTypeCode;
        }

        protected override sealed ClientActionHelperLevel Level => ClientActionHelperLevel.SessionOpened;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, "MultiMediaDocument", ApplicationInfo.ApplicationViewFolder + "MultimediaDocument", ServiceDataOptions.Optimize);
            if(!string.IsNullOrEmpty(_actionTypeCode))
            {
                queryOptions.FilterOptions.Filters.Add(new FilterExpression("MultimediaMobileActionType", FilterOperator.Equal, new FilterStringValue(_actionTypeCode)));
            }

            return await GetService(context).GetPatientMultimediaDocumentsAsync(queryOptions);
        }

        IEnumerable<CacheInput>ISupportsCache.Inputs => null;
    }
}
