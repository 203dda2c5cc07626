/*
 * Loads one session fluid administration by its identifier from the fluid service and returns it
 * as an ExchangeObject. The identifier, data template and view name are set once in the
 * constructor and kept in readonly fields. When the call runs, ExecuteCallAsync turns the template
 * and view into view options for the supplied context and passes them, with the identifier, to
 * GetSessionFluidAdministrationAsync. The session fluid loss definition follows the same steps
 * against GetSessionFluidLossAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading the session fluid administration
    /// </summary>
    [RequiresHasOperation(typeof(IFluidServiceAsync), nameof(IFluidServiceAsync.GetSessionFluidAdministrationAsync))]
    internal class GetSessionFluidAdministrationServiceCallDefinition : HasServiceCallDefinition<IFluidServiceAsync, ExchangeObject>
    {
        private readonly HiXObjectReference _sessionFluidAdministrationId;
        private readonly string _dataTemplate;
        private readonly string _viewName;

        ///<inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.CacheSupported;

        /// <summary>
        /// Creates a new <see cref="GetSessionFluidAdministrationServiceCallDefinition"/>.
        /// </summary>
        /// <param name="sessionFluidAdministrationId">The identifier of the session fluid administration.</param>
        /// <param name="dataTemplate">The data template.</param>
        /// <param name="viewName">The view.</param>
        public GetSessionFluidAdministrationServiceCallDefinition(
            HiXObjectReference sessionFluidAdministrationId,
            string dataTemplate,
            string viewName)
        {
            _sessionFluidAdministrationId = sessionFluidAdministrationId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
        }

        ///<inheritdoc/>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view options depend on the context given to this call, so they are built anew
            // each time the definition executes rather than stored in a field.
            var serviceViewOptions = CreateViewOptions(context, _dataTemplate, _viewName);
            return GetService(context).GetSessionFluidAdministrationAsync(_sessionFluidAdministrationId, serviceViewOptions);
        }
    }
}
