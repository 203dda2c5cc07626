using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading tabular data and measurement context.
    /// </summary>
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetTabularDataWithContextAsync))]
    internal class GetTabularDataWithContextServiceCallDefinition : MeasurementsTabularServiceCaller
    {
        private readonly HiXObjectReference _contextObjectId;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="templateId">The Measurement identifier</param>
        /// <param name="contextObjectId">The context identifier in which the measurement was made</param>
        /// <param name="dataTemplate">The request output data template</param>
        /// <param name="view">The request view</param>
        public GetTabularDataWithContextServiceCallDefinition(HiXObjectReference templateId, HiXObjectReference contextObjectId, string dataTemplate, string view)
            : base(templateId, contextObjectId, dataTemplate, view)
        {
            // The context id is kept in a field of its own because this call sends it explicitly.
            _contextObjectId = contextObjectId;
        }
        ///<inheritdoc/>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, ServiceQueryOptions options)
        {
            // The template id, the context id and the options are passed in this order.
            return GetService(context).GetTabularDataWithContextAsync(_templateId, _contextObjectId, options);
        }
    }
}
