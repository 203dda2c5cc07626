/*
 * Defines the request that loads material lookups for one lab order. The order, data template and
 * optional view are fixed at construction and passed to the service on each execution.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Lab.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ILabServiceAsync), nameof(ILabServiceAsync.GetMaterialsLookupForLabOrderAsync))]
    internal class GetMaterialsLookupForLabOrderServiceCallDefinition : HasCollectionServiceCallDefinition<ILabServiceAsync>
    {
        protected override string ResultClassId { get; } = "ORDERLAB_MATERIAAL";

        private readonly HiXObjectReference _labOrderId;
        private readonly string _dataTemplate;
        private readonly string _view;

        public GetMaterialsLookupForLabOrderServiceCallDefinition(HiXObjectReference labOrderId, string dataTemplate, string view = null)
        {
            _labOrderId = labOrderId;
            _dataTemplate = dataTemplate;
            // A null view, which is the default, is handed as is to CreateQueryOptions.
            _view = view;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Detailed;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Options are rebuilt from the given context on every execution rather than stored, so
            // one definition can run under different contexts.
            var options = CreateQueryOptions(context, _dataTemplate, _view);
            return await GetService(context).GetMaterialsLookupForLabOrderAsync(_labOrderId, options);
        }
    }
}
