/*
 * Fetches the laterality collection from the multimedia configuration service as an
 * ExchangeCollection under result class MULTIMED_LATERALITY. ExecuteCallAsync builds query options
 * from the MultimediaLateralitiesTemplate template and a view under the application view folder.
 * It narrows them by Code only when an object id was supplied, then hands them to
 * GetLateralitiesAsync.
 */
using System;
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

    internal class GetLateralityServiceCallDefinition : HasServiceCallDefinition<IMultimediaConfigurationServiceAsync, ExchangeCollection>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    { 
        /// <summary>
        /// Empty means no Code filter. The parameterless constructor sets it to empty, and the
        /// other constructor rejects null with ArgumentNullException, so null never reaches the
        /// string.IsNullOrEmpty check.
        /// </summary>
        private readonly string _objectId;

        protected sealed override string ResultClassId => "MULTIMED_LATERALITY";

        public GetLateralityServiceCallDefinition()
        {
            _objectId = string.Empty;
        }

        public GetLateralityServiceCallDefinition(string objectId)
        {
            _objectId = objectId ?? throw new ArgumentNullException(nameof(objectId));
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ConnectionRequired;

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, "MultimediaLateralitiesTemplate", ApplicationInfo.ApplicationViewFolder + "MultimediaLateralities", ServiceDataOptions.Optimize);

            // Example: new GetLateralityServiceCallDefinition("L") adds Code Equal "L"; the
            // parameterless form adds no filter.
            if (!string.IsNullOrEmpty(_objectId))
                queryOptions.FilterOptions.Filters.Add(new FilterExpression("Code", FilterOperator.Equal, new FilterStringValue(_objectId)));

            return GetService(context).GetLateralitiesAsync(queryOptions);
        }

        IEnumerable<CacheInput>ISupportsCache.Inputs => null;
    }
}
