using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading tabular measurements by combined template
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMeasurementsServiceAsync), nameof(IPatientMeasurementsServiceAsync.GetTabularMeasurementsByCombinedTemplateAsync))]
    internal class GetTabularMeasurementsByCombinedTemplateServiceCallDefinition : TabularMeasurementsServiceCallDefinition
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="template">The template to lookup measurements with</param>
        /// <param name="dataObject">The contextId to check for</param>
        /// <param name="pageSize">The size of the page</param>
        /// <param name="dataTemplate">The data template to expand</param>
        /// <param name="viewName">The name of the view</param>
        public GetTabularMeasurementsByCombinedTemplateServiceCallDefinition(
            HiXObjectReference template,
            HiXObjectReference dataObject,
            int pageSize,
            string dataTemplate,
            string viewName = null) : base(template, dataObject, pageSize, dataTemplate, viewName)
        {
        }

        ///<inheritdoc/>
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context, ServiceQueryOptions options)
        {
            // The template, the data object and the options come from the base class fields. The
            // page size given at construction is expected to reach the service through the
            // options.
            return GetService(context).GetTabularMeasurementsByCombinedTemplateAsync(_template, _dataObject, options);
        }
    }
}
