/*
 * Adds a measurement from a single measurement template through the measurements service's
 * validating add operation. It has the same shape as the combined-template caller but requires a
 * different template class and calls a different service method. Construction validates the
 * inputs. Execution builds view options and stores the service result in OriginalData before
 * returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.AddMeasurementIfValidAsync))]
    internal class AddMeasurementByMeasurementTemplateServiceCaller : 
        BaseAddMeasurementServiceCaller, IPerformLiveCallDuringOfflineMode
    {
        private readonly string _dataTemplate;
        private readonly string _view;

        public AddMeasurementByMeasurementTemplateServiceCaller(HiXObjectReference templateId, 
            List<PostParameterValue> postValues, HiXObjectReference contextId, string dataTemplate, string view) :  
            base(templateId,postValues,contextId)
        {
            // A template of any other class, including the combined-template class, is rejected
            // with an ArgumentException.
            if (templateId.ClassId != "METINGEN_PARSJABL")
            {
                throw new ArgumentException("Template for this servicecaller has to be a MeasurementTemplate");
            }
            // Rejects both a null and an empty postValues list.
            if (postValues?.Any() != true)
            {
                throw new ArgumentException("postValues has to be a collection with at least one item");
            }
            _dataTemplate = dataTemplate;
            _view = view;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Required;

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context,_dataTemplate,_view);
            // OriginalData is set only after the awaited call completes; if the service throws,
            // OriginalData keeps its previous value.
            OriginalData = await GetService(context).AddMeasurementIfValidAsync(_templateId,_postValues,_contextId,viewOptions);
            return OriginalData;
        }

        /// <summary>
        /// Only accessible when the call is executed directly, not using the cached mechanism.
        /// </summary>
        internal ExchangeObject OriginalData { get; private set; }
    }
}
