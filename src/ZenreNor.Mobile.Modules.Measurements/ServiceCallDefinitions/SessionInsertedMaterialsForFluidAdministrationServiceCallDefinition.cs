/*
 * Lists session inserted materials for a fluid administration, given its identifier,
 * administration method and data context. The class also declares a dependency on the
 * SessionInsertedMaterialsForSelection data template. ExecuteCallAsync builds query options from
 * the optional data template and view, replaces their sort list with the caller's sort options,
 * and passes the three references and the options to the service.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetMeasurementSessionInsertedMaterialsForFluidAdministrationAsync))]
    [RequiresHasDataTemplate("SessionInsertedMaterialsForSelection")]
    internal class SessionInsertedMaterialsForFluidAdministrationServiceCallDefinition : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeCollection>
    {
        private string _dataTemplate;
        private string _viewName;
        private HiXObjectReference _fluidAdministrationId;
        private HiXObjectReference _administrationMethodId;
        private HiXObjectReference _dataContextId;
        private IEnumerable<SortOption> _sortOptions;

        internal SessionInsertedMaterialsForFluidAdministrationServiceCallDefinition(HiXObjectReference fluidAdministrationId, HiXObjectReference administrationMethodId,
            HiXObjectReference dataContextId, string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
        {
            _fluidAdministrationId = fluidAdministrationId;
            _administrationMethodId = administrationMethodId;
            _dataContextId = dataContextId;

            _dataTemplate = dataTemplate;
            _viewName = viewName;
            _sortOptions = sortOptions;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.LevelTwoLive;

        protected override string ResultClassId => "METINGEN_SESSINGM";

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, _dataTemplate, _viewName);

            // As in InputTemplatesServiceCallDefinition, any sort items from CreateQueryOptions
            // are discarded. With null sortOptions the request goes out with an empty sort list,
            // and otherwise the caller's items are kept in order.
            options.SortOptions = new SortOptionItems();
            if (_sortOptions != null)
            {
                options.SortOptions.AddRange(_sortOptions);
            }

            return GetService(context).GetMeasurementSessionInsertedMaterialsForFluidAdministrationAsync(_fluidAdministrationId, _administrationMethodId, _dataContextId, options);
        }
    }
}
