/*
 * Fetches a single measurement template object by reference from the measurements configuration
 * service. Because the result is one object rather than a collection, ExecuteCallAsync builds view
 * options instead of query options from the stored data template and view. It then passes them
 * with the template reference to GetTemplateAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsConfigurationServiceAsync), nameof(IMeasurementsConfigurationServiceAsync.GetTemplateAsync))]
    internal class MeasurementTemplateServiceCaller : HasServiceCallDefinition<IMeasurementsConfigurationServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private readonly string _dataTemplate;
        private readonly string _view;
        private readonly HiXObjectReference _templateReference;

        protected override string ResultClassId { get; } = "METINGEN_PARSJABL";

        /// <summary>
        /// All three arguments are required parameters but are stored without checks, so a null
        /// template reference is passed on to the service as is.
        /// </summary>
        internal MeasurementTemplateServiceCaller(HiXObjectReference templateReference, string dataTemplate, string view)
        {
            _templateReference = templateReference;
            _dataTemplate = dataTemplate;
            _view = view;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.LevelOneAccountRequired;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, _dataTemplate, _view);
            return await GetService(context).GetTemplateAsync(_templateReference, options);
        }
    }
}
