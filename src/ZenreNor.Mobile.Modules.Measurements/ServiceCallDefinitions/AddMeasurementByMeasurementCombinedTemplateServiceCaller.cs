/*
 * Adds a measurement from a combined template by posting parameter values in a context through the
 * measurements service's validating add operation. The base class holds the template, values and
 * context, and this class checks them at construction. When executed, it builds view options from
 * its data template and view. The returned object is kept in OriginalData as well as returned.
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
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.AddMeasurementByCombinedTemplateIfValidAsync))]
    internal class AddMeasurementByMeasurementCombinedTemplateServiceCaller :
        BaseAddMeasurementServiceCaller, IPerformLiveCallDuringOfflineMode
    {
        private readonly string _dataTemplate;
        private readonly string _view;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        public AddMeasurementByMeasurementCombinedTemplateServiceCaller(HiXObjectReference templateId, 
            List<PostParameterValue> postValues, HiXObjectReference contextId, string dataTemplate, string view) :
            base(templateId,postValues,contextId)
        {
            // Only references whose ClassId equals this constant are accepted; a template of any
            // other class throws before any field of this class is set.
            if (templateId.ClassId != "METINGEN_SJABVERZ")
            {
                throw new ArgumentException("Template for this servicecaller has to be a MeasurementCombinedTemplate");
            }
            // Comparing with true catches both a null list and an empty one. For example,
            // null?.Any() yields null, which is not true, so the constructor throws.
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
            OriginalData = await GetService(context).AddMeasurementByCombinedTemplateIfValidAsync(_templateId,_postValues,_contextId,viewOptions);
            return OriginalData;
        }

        /// <summary>
        /// Only accessible when the call is executed directly, not using the cached mechanism.
        /// </summary>
        internal ExchangeObject OriginalData { get; private set; }
    }
}
