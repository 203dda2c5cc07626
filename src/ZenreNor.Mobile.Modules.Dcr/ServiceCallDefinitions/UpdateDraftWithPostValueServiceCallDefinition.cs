/*
 * Describes the request that writes posted values into a registration draft and returns the object
 * with a post status. It runs live even in offline mode. It asks for editable objects in the
 * result, using the template and view given at construction.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.DCR.Contracts;

namespace ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IDcrRegistrationServiceAsync), "UpdateDraftAsync")]
    [RequiresHasDataTemplate("DcrRegistrationIdDataTemplate")]
    internal class UpdateDraftWithPostValueServiceCallDefinition : HasServiceCallDefinition<IDcrRegistrationServiceAsync, ExchangeObjectWithStatus<PostObjectStatus>>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _registrationId;
        private PostValues _values;
        private string _dataTemplate;
        private string _view;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.PerformLive;

        /// <summary>
        /// Unlike the other definitions, the template and view are not optional here; the
        /// repository supplies them, passing null when it has none.
        /// </summary>
        public UpdateDraftWithPostValueServiceCallDefinition(HiXObjectReference registrationId, PostValues values, string datatemplate, string view)
        {
            _registrationId = registrationId;
            _values = values;
            _dataTemplate = datatemplate;
            _view = view;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.DataAsync;

        protected override Task<ExchangeObjectWithStatus<PostObjectStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, _dataTemplate, _view, ServiceDataOptions.IgnoreHasCulturisation);
            // Editable objects are requested so that the returned draft can take further edits.
            // This flag is set after the view options are built.
            options.EditableObjects = true;
            return GetService(context).UpdateDraftAsync(_registrationId, _values, options);
        }
    }
}
