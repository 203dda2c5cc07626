using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading the tabular data by combined template.
    /// </summary>
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetTabularDataByCombinedTemplateAsync))]
    internal class GetTabularDataByCombinedTemplateServiceCallDefinition : MeasurementsTabularServiceCaller
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="templateId">The measurement combined template identifier</param>
        /// <param name="contextObjectId">The context identifier; this may not be 0, please use GetTabularDataForCurrentApplicationServiceCallDefinition instead.</param>
        /// <param name="dataTemplate">The request output data template</param>
        /// <param name="view">The request view</param>
        public GetTabularDataByCombinedTemplateServiceCallDefinition(HiXObjectReference templateId, HiXObjectReference contextObjectId, string dataTemplate, string view)
            : base(templateId, contextObjectId, dataTemplate, view)
        {
        }
        ///<inheritdoc/>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, ServiceQueryOptions options)
        {
            // Only the template id and options are sent. The context object id passed to the base
            // is not an argument of this service call.
            return GetService(context).GetTabularDataByCombinedTemplateAsync(_templateId, options);
        }
    }
}
