/*
 * Fetches a combined template resolved for a data source context from the measurements service and
 * returns the object. It is marked to run live even in offline mode and rejects template
 * references of any other class at construction. On execution it builds view options from the
 * stored data template and view, keeps the result in OriginalData and returns it.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetCombinedTemplateForDataSourceAsync))]
    internal class CombinedTemplateServiceCaller : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeObject>,
        IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _templateReference;
        private readonly HiXObjectReference _contextId;
        private readonly string _dataTemplate;
        private readonly string _view;

        protected override string ResultClassId { get; } = "METINGEN_SJABVERZ";

        internal CombinedTemplateServiceCaller(HiXObjectReference templateReference, HiXObjectReference contextId, 
            string dataTemplate, string view)
        {
            // The class id check runs before any field is assigned, so a wrong reference throws an
            // ArgumentException and no instance is returned.
            if (templateReference.ClassId != "METINGEN_SJABVERZ")
            {
                throw new ArgumentException("CombinedTemplateServiceCaller requires a templateId of MeasurementCombinedTemplate");
            }
            _templateReference = templateReference;
            _contextId = contextId;
            _dataTemplate = dataTemplate;
            _view = view;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Required;

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context,_dataTemplate,_view);
            // OriginalData is filled only by this execution path and stays null until a call
            // completes.
            OriginalData = await GetService(context).GetCombinedTemplateForDataSourceAsync(_templateReference,_contextId,viewOptions);
            return OriginalData;
        }

        /// <summary>
        /// Only accessible when the call is executed directly, not using the cached mechanism.
        /// </summary>
        internal ExchangeObject OriginalData { get; private set; }
    }
}
