/*
 * Asks the measurements service for a single pre-fill material for a fluid administration,
 * identified by its definition, administration method and data context. The constructor stores
 * these three references with an optional data template and view. ExecuteCallAsync turns the data
 * template and view into view options, since one object comes back, and passes everything to
 * GetPreFillMaterialForFluidAdministrationAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetPreFillMaterialForFluidAdministrationAsync))]
    internal class PreFillMaterialForFluidAdministrationServiceCallDefinition : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeObject>
    {
        private string _dataTemplate;
        private string _viewName;
        private HiXObjectReference _fluidAdministrationDefinitionId;
        private HiXObjectReference _administrationMethodId;
        private HiXObjectReference _dataContextId;

        /// <summary>
        /// The three references are mandatory parameters but are not validated, so any of them may
        /// be null when passed to the service.
        /// </summary>
        internal PreFillMaterialForFluidAdministrationServiceCallDefinition(HiXObjectReference fluidAdministrationDefinitionId, HiXObjectReference administrationMethodId,
            HiXObjectReference dataContextId, string dataTemplate = null, string viewName = null)
        {
            _dataTemplate = dataTemplate;
            _viewName = viewName;

            _fluidAdministrationDefinitionId = fluidAdministrationDefinitionId;
            _administrationMethodId = administrationMethodId;
            _dataContextId = dataContextId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.LevelTwoLive;

        /// <summary>
        /// Same result class as
        /// SessionInsertedMaterialsForFluidAdministrationServiceCallDefinition, whose collection is
        /// requested with the same three kinds of reference.
        /// </summary>
        protected override string ResultClassId => "METINGEN_SESSINGM";

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, _dataTemplate, _viewName);
            return GetService(context).GetPreFillMaterialForFluidAdministrationAsync(_fluidAdministrationDefinitionId, _administrationMethodId, _dataContextId, options);
        }
    }
}
