/*
 * Asks the editable measurement service to add a draft measurement by parameter object, returning
 * the new draft as an ExchangeObject. It has the same shape as the template-based definition: the
 * constructor stores the references and options, and ExecuteCallAsync builds view options and
 * calls the service. Its own service operation is the only difference in the call.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.AddDraftMeasurementByParameterObjectAsync))]
    internal class AddDraftMeasurementByParameterObjectServiceCallDefinition : HasServiceCallDefinition<IEditableMeasurementServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _templateId;
        private HiXObjectReference _contextId;
        private HasOptions _hasOptions;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.PreferLive;

        /// <summary>
        /// hasOptions defaults to null. In that case the view options are built with a null data
        /// template and a null view name.
        /// </summary>
        public AddDraftMeasurementByParameterObjectServiceCallDefinition(HiXObjectReference templateId, HiXObjectReference contextId, HasOptions hasOptions = null)
        {
            _templateId = templateId;
            _contextId = contextId;
            _hasOptions = hasOptions;
        }

        protected override string ResultClassId => "METINGEN_EDITMEAS";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClassId;

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // GetDetailsAndCategoryInfo is requested every time, whatever options the caller
            // supplied.
            var viewOptions = CreateViewOptions(context, _hasOptions?.DataTemplate, _hasOptions?.ViewName, ServiceDataOptions.GetDetailsAndCategoryInfo);
            return GetService(context).AddDraftMeasurementByParameterObjectAsync(_templateId, _contextId, viewOptions);
        }
    }
}
