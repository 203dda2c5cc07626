/*
 * Fetches tabular measurements for one measurement template and one data object through the
 * patient measurements service. The constructor hands every argument to the base class, and the
 * single override forwards the inherited template and data object references together with the
 * options it receives.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IPatientMeasurementsServiceAsync), nameof(IPatientMeasurementsServiceAsync.GetTabularMeasurementsByMeasurementTemplateAsync))]
    internal class GetTabularMeasurementsByMeasurementTemplateServiceCallDefinition : TabularMeasurementsServiceCallDefinition
    {
        /// <summary>
        /// This class reads none of pageSize, dataTemplate or viewName itself; only the base class
        /// receives them.
        /// </summary>
        public GetTabularMeasurementsByMeasurementTemplateServiceCallDefinition(HiXObjectReference template, HiXObjectReference dataObject, int pageSize, string dataTemplate, string viewName = null) : base(template, dataObject, pageSize, dataTemplate, viewName)
        {
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context, ServiceQueryOptions options)
        {
            return GetService(context).GetTabularMeasurementsByMeasurementTemplateAsync(_template, _dataObject, options);
        }
    }
}
