/*
 * Defines a collection service call that fetches the extract moment lookup values for a lab order
 * within a workflow. Unlike the fixed-template calls beside it, the data template and optional
 * view come from the caller and go straight to CreateQueryOptions when the call runs. Only the
 * service operation is declared through an attribute; the template, being a constructor argument,
 * is not. The overrides report the ORDERLAB_PRIKRONDE result class, the reloading level and
 * DontRefresh as the cache mode.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Lab.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions
{
    /// <summary>
    /// A <see cref="ServiceCallDefinitionBase{TType,TActionHelperBase}"/> for getting the extract moments lookup values for a lab order.
    /// </summary>
    [RequiresHasOperation(
        typeof(ILabServiceAsync),
        nameof(ILabServiceAsync.GetExtractMomentsLookupForLabOrderAsync))]
    internal class GetExtractMomentsLookupForLabOrderServiceCallDefinition : HasCollectionServiceCallDefinition<ILabServiceAsync>
    {
        /// <summary>
        /// All four fields are set once in the constructor and read only in ExecuteCallAsync.
        /// </summary>
        private readonly HiXObjectReference _labOrderId;
        private readonly HiXObjectReference _workflowId;
        private readonly string _dataTemplate;
        /// <summary>
        /// Null when the caller omits it, and that null is passed on to CreateQueryOptions as the
        /// view name.
        /// </summary>
        private readonly string? _view;

        /// <inheritdoc />
        protected override string ResultClassId => "ORDERLAB_PRIKRONDE";

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Reloading;

        /// <inheritdoc />
        protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.DontRefresh;

        /// <summary>
        /// Constructs a new <see cref="GetExtractMomentsLookupForLabOrderServiceCallDefinition"/>.
        /// </summary>
        /// <param name="labOrderId">The lab order id.</param>
        /// <param name="workflowId">The workflow id.</param>
        /// <param name="dataTemplate">The data template.</param>
        /// <param name="view">The view name.</param>
        public GetExtractMomentsLookupForLabOrderServiceCallDefinition(
            HiXObjectReference labOrderId,
            HiXObjectReference workflowId,
            string dataTemplate,
            string? view = null)
        {
            _labOrderId = labOrderId;
            _workflowId = workflowId;
            // No check is made on the template; whatever string is passed is the one requested.
            _dataTemplate = dataTemplate;
            _view = view;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Template and view come from the instance rather than constants, so two instances for
            // the same order can ask for differently shaped results.
            var options = CreateQueryOptions(context, _dataTemplate, _view, ServiceDataOptions.Queryable);

            // Arguments follow the constructor's order: order id, workflow id, then the options
            // built above.
            return await GetService(context)
                .GetExtractMomentsLookupForLabOrderAsync(_labOrderId, _workflowId, options);
        }
    }
}
