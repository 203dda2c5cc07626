/*
 * Loads one session fluid loss by its identifier from the fluid service as an ExchangeObject. The
 * constructor stores the identifier, data template and view name; all three are required
 * parameters with no defaults. ExecuteCallAsync combines the template and view with the call
 * context into view options and passes them, with the identifier, to GetSessionFluidLossAsync. It
 * returns that task without awaiting it, and unlike several definitions here it does not override
 * ResultClassId.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading the session fluid loss
    /// </summary>
    [RequiresHasOperation(typeof(IFluidServiceAsync), nameof(IFluidServiceAsync.GetSessionFluidLossAsync))]
    internal class GetSessionFluidLossServiceCallDefinition : HasServiceCallDefinition<IFluidServiceAsync, ExchangeObject>
    {
        private readonly HiXObjectReference _sessionFluidLossId;
        private readonly string _dataTemplate;
        private readonly string _viewName;

        ///<inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.CacheSupported;

        /// <summary>
        /// Creates a new <see cref="GetSessionFluidLossServiceCallDefinition"/>.
        /// </summary>
        /// <param name="sessionFluidLossId">The identifier of the session fluid loss.</param>
        /// <param name="dataTemplate">The data template.</param>
        /// <param name="viewName">The view.</param>
        public GetSessionFluidLossServiceCallDefinition(
            HiXObjectReference sessionFluidLossId,
            string dataTemplate,
            string viewName)
        {
            // The identifier is stored as given and nothing here checks it for null, so whatever
            // the caller passed reaches the service call unchanged.
            _sessionFluidLossId = sessionFluidLossId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
        }

        ///<inheritdoc/>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var serviceViewOptions = CreateViewOptions(context, _dataTemplate, _viewName);
            return GetService(context).GetSessionFluidLossAsync(_sessionFluidLossId, serviceViewOptions);
        }
    }
}
