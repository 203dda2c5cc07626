/*
 * Asks the editable measurement service to add a draft measurement from a measurement template
 * within a context, returning the new draft as an ExchangeObject. The constructor only stores the
 * two references and the display options. ExecuteCallAsync turns the options into view options and
 * forwards everything to the service taken from the call context. The data access mode is
 * PreferLive, and the class implements IPerformLiveCallDuringOfflineMode.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.AddDraftMeasurementByMeasurementTemplateAsync))]
    internal class AddDraftMeasurementByMeasurementTemplateServiceCallDefinition : HasServiceCallDefinition<IEditableMeasurementServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _templateId;
        private HiXObjectReference _contextId;
        private HasOptions _hasOptions;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.PreferLive;

        public AddDraftMeasurementByMeasurementTemplateServiceCallDefinition(HiXObjectReference templateId, HiXObjectReference contextId, HasOptions hasOptions)
        {
            _templateId = templateId;
            _contextId = contextId;
            _hasOptions = hasOptions;
        }

        protected override string ResultClassId => "METINGEN_EDITMEAS";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClassId;

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // When _hasOptions is null, CreateViewOptions gets a null data template and view name,
            // so null is accepted here even though the constructor gives hasOptions no default.
            var viewOptions = CreateViewOptions(context, _hasOptions?.DataTemplate, _hasOptions?.ViewName, ServiceDataOptions.GetDetailsAndCategoryInfo);
            return GetService(context).AddDraftMeasurementByMeasurementTemplateAsync(_templateId, _contextId, viewOptions);
        }
    }
}
