/*
 * Retrieves the measurement input templates from the measurements configuration service. It needs
 * no object reference: the constructor stores only the data template and view, and
 * ExecuteCallAsync converts them into query options for GetMeasurementInputTemplatesAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsConfigurationServiceAsync), nameof(IMeasurementsConfigurationServiceAsync.GetMeasurementInputTemplatesAsync))]
    internal class MeasurementsInputTemplatesServiceCaller : HasServiceCallDefinition<IMeasurementsConfigurationServiceAsync, ExchangeCollection>, IPerformLiveCallDuringOfflineMode
    {
        private readonly string _dataTemplate;
        private readonly string _view;

        /// <summary>
        /// Both arguments are required here, unlike the optional ones in the similar InputTemplates
        /// and MyDefaultInputTemplates definitions, yet either may still be null.
        /// </summary>
        internal MeasurementsInputTemplatesServiceCaller(string dataTemplate, string view)
        {
            _dataTemplate = dataTemplate;
            _view = view;
        }

        protected override string ResultClassId { get; } = "METINGEN_SJABVRZC";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.LevelOneAccountRequired;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, _dataTemplate, _view);
            return await GetService(context).GetMeasurementInputTemplatesAsync(options);
        }
    }
}
