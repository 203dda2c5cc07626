/*
 * Reads the static list of body parts from IMultimediaConfigurationServiceAsync, optionally
 * narrowed to entries whose Code equals a given string. ExecuteCallAsync builds query options on
 * the MultimediaBodyPartsTemplate data template with a view under
 * ApplicationInfo.ApplicationViewFolder. It adds the Code filter only when the stored string is
 * non-empty, then returns the service's ExchangeCollection without awaiting it.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    internal class GetBodyPartsServiceCallDefinition : HasServiceCallDefinition<IMultimediaConfigurationServiceAsync, ExchangeCollection>, ISupportsCache
    {
        private readonly string _objectId;

        protected override string ResultClassId { get; } = "MULTIMED_BODYPARTS";

        public GetBodyPartsServiceCallDefinition()
        {
            // An empty string means no filter, so an instance built this way asks for every body
            // part.
            _objectId = string.Empty;
        }

        public GetBodyPartsServiceCallDefinition(string objectId)
        {
            // Null is rejected, but an empty string is accepted and behaves like the parameterless
            // constructor.
            _objectId = objectId ?? throw new ArgumentNullException(nameof(objectId));
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Static;

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(
                context,
                dataTemplate: "MultimediaBodyPartsTemplate",
                viewName: ApplicationInfo.ApplicationViewFolder + "MultimediaBodyParts",
                dataOptions: ServiceDataOptions.SynchronizeObjectHandle);
            
            if (!string.IsNullOrEmpty(_objectId))
            {
                // Example: an objectId of X adds Code Equal X, so only rows whose Code is X are
                // requested.
                queryOptions.FilterOptions.Filters.Add(new FilterExpression("Code", FilterOperator.Equal, new FilterStringValue(_objectId)));
            }
            return GetService(context).GetBodyPartsAsync(queryOptions);            
        }
        IEnumerable<CacheInput> ISupportsCache.Inputs => null;
    }
}
