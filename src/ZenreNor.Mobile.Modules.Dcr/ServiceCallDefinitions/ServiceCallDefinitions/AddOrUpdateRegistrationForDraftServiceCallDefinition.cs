/*
 * Describes the request that adds or updates a registration from its draft. It is marked to run
 * live even in offline mode. It asks the service to validate both objects and fields on the
 * returned data. The registration id, template and view are fixed at construction.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.DCR.Contracts;

namespace ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IDcrRegistrationServiceAsync), "AddOrUpdateRegistrationForDraftAsync")]
    [RequiresHasDataTemplate("DcrRegistrationIdDataTemplate")]
    class AddOrUpdateRegistrationForDraftServiceCallDefinition : HasServiceCallDefinition<IDcrRegistrationServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _registrationId;
        private string _dataTemplate;
        private string _view;

        internal AddOrUpdateRegistrationForDraftServiceCallDefinition(HiXObjectReference registrationId, string dataTemplate = null, string view = null)
        {
            _registrationId = registrationId;
            _dataTemplate = dataTemplate;
            _view = view;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.DataAsync;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.PerformLive;

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, _dataTemplate, _view, ServiceDataOptions.IgnoreHasCulturisation);
            // Both validation flags are set after the view options are built, so they apply
            // whatever the template and view were.
            options.ValidateObjects = true;
            options.ValidateFields = true;
            return GetService(context).AddOrUpdateRegistrationForDraftAsync(_registrationId, options);
        }
    }
}
