/*
 * Posts a fluid administration for a session through the measurements service, under a data
 * context, and returns the created object. At execution it first has a data template chosen by
 * version. It then builds view options with the stored view name and sends the stored post data.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.AddSessionFluidAdministrationAsync))]
    internal class AddSessionFluidAdministrationServiceCallDefinition : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeObject>
    {
        private string _viewName;

        private SessionFluidAdministrationPostData _postData;

        private HiXObjectReference _dataContextId;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        internal AddSessionFluidAdministrationServiceCallDefinition(SessionFluidAdministrationPostData postData, HiXObjectReference dataContextId, string viewName = null)
        {
            _postData = postData;
            _dataContextId = dataContextId;
            _viewName = viewName;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Required;

        protected override string ResultClassId => "METINGEN_FLUIDIN";

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Asks VersionChecker to choose between the two template names, the first being the
            // second with a trailing 2. The choice is made on every execution, not at
            // construction.
            var template = await VersionChecker.DataTemplateVersionerAsync("FluidAdministrationQuestionnaireData2",
                "FluidAdministrationQuestionnaireData");

            var queryOptions = CreateViewOptions(context,template,_viewName);
            // The two awaits run in sequence, so the service call uses the template resolved just
            // above.
            return await GetService(context).AddSessionFluidAdministrationAsync(_postData,_dataContextId,queryOptions);
        }
        
    }
}
