/*
 * Fetches the items of one function request as a collection, keyed by the request reference given
 * at construction. The class attributes declare that it needs the items operation on the radiology
 * service and the item data template. The call asks for that template and view, together with
 * creator and modifier data.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IRadiologyServiceAsync), nameof(IRadiologyServiceAsync.GetFunctionRequestItemsForFunctionRequestAsync))]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class GetFunctionRequestItemsForFunctionRequestServiceCallDefinition : HasCollectionServiceCallDefinition<IRadiologyServiceAsync>
    {
        /// <summary>
        /// This is built once for the type from the application view folder.
        /// </summary>
        private static string _view = ApplicationInfo.ApplicationViewFolder + "DraftFunctionRequestItemView";

        private const string DataTemplate = "DraftFunctionRequestItemTemplate";

        private readonly HiXObjectReference _functionRequestId;

        /// <summary>
        /// Specifies that the <see cref="ServiceCallDefinition"/> should not be cached.<br/>
        /// Caching is turned off by setting the value to <see cref="ServiceCallDefinitionCacheMode.NoCaching"/>.
        /// </summary>
        protected override ServiceCallDefinitionCacheMode CacheMode
        {
            // Results are never cached, so each call goes back to the service and returns the
            // current items.
            get { return ServiceCallDefinitionCacheMode.NoCaching; }
        }

        protected override ClientActionHelperLevel Level { get { return ClientActionHelperLevel.Application; } }

        /// <summary>
        /// The HiX class id of item
        /// </summary>
        protected override string ResultClassId { get; } = "RONTGEN_RONTAAIH";

        public GetFunctionRequestItemsForFunctionRequestServiceCallDefinition(HiXObjectReference functionRequestId)
        {
            // The reference is kept read-only, so every execution asks for the same request.
            _functionRequestId = functionRequestId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // DataTemplate is the same constant the class attribute names, so the call uses
            // exactly the template it declares a need for.
            var options = CreateQueryOptions(context, DataTemplate, _view, ServiceDataOptions.Creator | ServiceDataOptions.Modifier);
            return await GetService(context).GetFunctionRequestItemsForFunctionRequestAsync(_functionRequestId, options);
        }
    }
}
