using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading the tabular data
    /// </summary>
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetTabularDataAsync))]
    internal class GetTabularDataServiceCallDefinition : MeasurementsTabularServiceCaller
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="templateId">The Measurement identifier</param>
        /// <param name="contextObjectId">The context identifier in which the measurement was made</param>
        /// <param name="dataTemplate">The request output data template</param>
        /// <param name="view">The request view</param>
        public GetTabularDataServiceCallDefinition(HiXObjectReference templateId, HiXObjectReference contextObjectId, string dataTemplate, string view)
            : base(templateId, contextObjectId, dataTemplate, view)
        {
        }
        ///<inheritdoc/>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, ServiceQueryOptions options)
        {
            // The template id comes from the base class. The context object id given to the base
            // is not passed to the service here.
            return GetService(context).GetTabularDataAsync(_templateId, options);
        }
    }
}
