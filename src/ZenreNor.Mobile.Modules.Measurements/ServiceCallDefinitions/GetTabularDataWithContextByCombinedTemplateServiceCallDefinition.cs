using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading tabular data and measurement context by combined template.
    /// </summary>
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetTabularDataWithContextByCombinedTemplateAsync))]
    internal class GetTabularDataWithContextByCombinedTemplateServiceCallDefinition : MeasurementsTabularServiceCaller
    {
        private readonly HiXObjectReference _contextObjectId;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="templateId">The measurement combined template identifier</param>
        /// <param name="contextObjectId">The context identifier; this may not be 0, please use GetTabularDataWithContextByApplicationServiceCallDefinition instead.</param>
        /// <param name="dataTemplate">The request output data template</param>
        /// <param name="view">The request view</param>
        public GetTabularDataWithContextByCombinedTemplateServiceCallDefinition(HiXObjectReference templateId, HiXObjectReference contextObjectId, string dataTemplate, string view)
            : base(templateId, contextObjectId, dataTemplate, view)
        {
            // The context id is kept in a field of its own because the service call needs it
            // alongside the template id.
            _contextObjectId = contextObjectId;
        }
        ///<inheritdoc/>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, ServiceQueryOptions options)
        {
            // The template id, the context id and the options are passed in this order.
            return GetService(context).GetTabularDataWithContextByCombinedTemplateAsync(_templateId, _contextObjectId, options);
        }
    }
}
