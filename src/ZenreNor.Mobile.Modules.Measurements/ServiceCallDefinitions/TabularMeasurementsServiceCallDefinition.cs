/*
 * Abstract base for paged calls that read measurements in table form from the patient measurements
 * service. The constructor stores the template, data object, data template, view and page size.
 * The outer ExecuteCallAsync turns the data template and view into query options and hands them to
 * the abstract overload, where each subclass makes its own service request.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    internal abstract class TabularMeasurementsServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IPatientMeasurementsServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Protected so that subclasses can pass the template and data object to their service
        /// request.
        /// </summary>
        protected readonly HiXObjectReference _template;
        protected readonly HiXObjectReference _dataObject;
        private readonly string _dataTemplate;
        private readonly string _viewName;

        public TabularMeasurementsServiceCallDefinition(HiXObjectReference template, HiXObjectReference dataObject, int pageSize, string dataTemplate, string viewName = null)
        {
            _template = template;
            _dataObject = dataObject;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
            PageSize = pageSize;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.MetadataDependant;

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, _dataTemplate, _viewName);
            return ExecuteCallAsync(context, options);
        }

        protected abstract Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context, ServiceQueryOptions options);
    }
}
