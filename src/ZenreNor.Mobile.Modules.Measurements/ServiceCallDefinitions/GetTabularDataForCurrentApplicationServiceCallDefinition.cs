using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading tabular data for current application.
    /// </summary>
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetTabularDataForCurrentApplicationAsync))]
    internal class GetTabularDataForCurrentApplicationServiceCallDefinition : MeasurementsTabularServiceCaller
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataTemplate">The request output data template</param>
        /// <param name="view">The request view</param>
        public GetTabularDataForCurrentApplicationServiceCallDefinition(string dataTemplate, string view)
            : base(null, null, dataTemplate, view)
        {
        }
        ///<inheritdoc/>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, ServiceQueryOptions options)
        {
            // Both ids passed to the base are null. The service picks the data for the current
            // application only from the options.
            return GetService(context).GetTabularDataForCurrentApplicationAsync(options);
        }
    }
}
