/*
 * Retrieves mobile actions through GetMyActionsAsync, choosing the newest data template the server
 * reports before building the query. ExecuteCallAsync runs GetDataTemplate first, and that call
 * writes two pieces of instance state, _dataTemplate and _hasV3PlusTemplate. The filter step then
 * reads that state, so the template probe must come before the filter decision.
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
    internal class GetMobileActionServiceCallDefinition : HasServiceCallDefinition<IMultiMediaServiceAsync, ExchangeCollection>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        protected string _dataTemplate = "MultimediaMobileActionTemplate";
        /// <summary>
        /// Set to true only when the V5 or V3 template is found; it gates the ActionTypeCode
        /// filter.
        /// </summary>
        protected bool _hasV3PlusTemplate = false;

        private readonly string _actionTypeCode;

        protected override sealed string ResultClassId => "MULTIMED_MOBILEACTNS";

        public GetMobileActionServiceCallDefinition(string actionTypeCode = "")
        {
            _actionTypeCode = actionTypeCode;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.PatientOpened;

        /// <summary>
        /// Probes V5, then V3, then V2, and returns the first that exists; if none does, it falls
        /// back to the current _dataTemplate value. This order makes the newest template win: a
        /// server offering V3 and V2 yields V3 with the flag set.
        /// </summary>
        private async Task<string> GetDataTemplate()
        {
            if (await VersionChecker.DataTemplatesExistsAsync("MultimediaMobileActionTemplateV5"))
            {
                _hasV3PlusTemplate = true;
                return "MultimediaMobileActionTemplateV5";
            }

            if (await VersionChecker.DataTemplatesExistsAsync("MultimediaMobileActionTemplateV3"))
            {
                _hasV3PlusTemplate = true;
                return "MultimediaMobileActionTemplateV3";
            }
            
            if (await VersionChecker.DataTemplatesExistsAsync("MultimediaMobileActionTemplateV2"))
            {
                return "MultimediaMobileActionTemplateV2";
            }

            return _dataTemplate;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            _dataTemplate = await GetDataTemplate();
            
            var queryOptions = CreateQueryOptions(context, _dataTemplate, ApplicationInfo.ApplicationViewFolder + "MultimediaMobileAction", ServiceDataOptions.Optimize);
            // A V2 or base template gets no ActionTypeCode filter even when a code was passed. A
            // null code counts as empty.
            if (!string.IsNullOrEmpty(_actionTypeCode) && _hasV3PlusTemplate)
            {
                queryOptions.FilterOptions.Filters.Add(new FilterExpression("ActionTypeCode", FilterOperator.Equal, new FilterStringValue(_actionTypeCode)));
            }

            return await GetService(context).GetMyActionsAsync(queryOptions);
        }
        IEnumerable<CacheInput>ISupportsCache.Inputs => null;
    }
}
