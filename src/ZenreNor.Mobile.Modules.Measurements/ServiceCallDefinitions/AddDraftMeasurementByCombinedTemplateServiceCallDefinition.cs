/*
 * Asks the editable measurement service to create a draft measurement from a template within a
 * given context, and returns the resulting object. It is marked to run live during offline mode
 * and declares read-write data access. The template, context and optional options are fixed at
 * construction and read when ExecuteCallAsync runs.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.AddDraftMeasurementByCombinedTemplateAsync))]
    internal class AddDraftMeasurementByCombinedTemplateServiceCallDefinition : 
        HasServiceCallDefinition<IEditableMeasurementServiceAsync,ExchangeObject>, 
        IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Passed first to the service call; its class is not checked here.
        /// </summary>
        private HiXObjectReference _templateId;

        private HiXObjectReference _contextId;

        private HasOptions _hasOptions;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        public AddDraftMeasurementByCombinedTemplateServiceCallDefinition(HiXObjectReference templateId,HiXObjectReference contextId,
            HasOptions hasOptions = null)
        {
            _templateId = templateId;
            _contextId = contextId;
            _hasOptions = hasOptions;
        }

        protected override string ResultClassId => "METINGEN_EDITMEAS";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Required;

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Null options are allowed: the null-conditional reads pass null for both the data
            // template and the view name into CreateViewOptions instead of throwing.
            var viewOptions = CreateViewOptions(context,_hasOptions?.DataTemplate,_hasOptions?.ViewName);
            return GetService(context).AddDraftMeasurementByCombinedTemplateAsync(_templateId,_contextId,viewOptions);
        }
    }
}
