/*
 * Loads one action by its identifier from the events service and returns it as an ExchangeObject.
 * The constructor stores the identifier, data template and view name in readonly fields, so one
 * instance always asks for the same action. When the call runs, ExecuteCallAsync turns the
 * template and view into view options for the given context and passes them, with the identifier,
 * to GetActionAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading the action
    /// </summary>
    [RequiresHasOperation(typeof(IEventsServiceAsync), nameof(IEventsServiceAsync.GetActionAsync))]
    internal class GetActionServiceCallDefinition : HasServiceCallDefinition<IEventsServiceAsync, ExchangeObject>
    {
        /// <summary>
        /// The template and view name are only read when the call runs; the constructor gives them
        /// no defaults, so callers must pass both, even if null.
        /// </summary>
        private readonly string _dataTemplate;
        private readonly string _viewName;
        private readonly HiXObjectReference _actionId;

        ///<inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.CacheSupported;

        ///<inheritdoc/>
        protected override string ResultClassId => "METINGEN_SESSACTI";

        /// <summary>
        /// Creates a new <see cref="GetActionServiceCallDefinition"/>.
        /// </summary>
        /// <param name="actionId">The identifier of the action.</param>
        /// <param name="dataTemplate">The data template.</param>
        /// <param name="viewName">The view.</param>
        public GetActionServiceCallDefinition(
            HiXObjectReference actionId,
            string dataTemplate,
            string viewName)
        {
            _actionId = actionId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
        }

        ///<inheritdoc/>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view options are built here rather than in the constructor because they need the
            // context, which only arrives with this call.
            var serviceViewOptions = CreateViewOptions(context, _dataTemplate, _viewName);
            return GetService(context).GetActionAsync(_actionId, serviceViewOptions);
        }
    }
}
