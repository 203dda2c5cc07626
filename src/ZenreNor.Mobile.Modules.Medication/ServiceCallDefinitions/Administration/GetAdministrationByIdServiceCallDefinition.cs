/*
 * Service call definition that loads one administration object by its reference, with the view and
 * editability supplied by the caller and handed to the MedicationBaseObjectServiceCallDefinition
 * base.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core;


namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrationByIdAsync")]
    [RequiresHasDataTemplate(AdministrationDataTemplate)]
    public class GetAdministrationByIdServiceCallDefinition : MedicationBaseObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        /// <summary>
        /// This one constant feeds both the RequiresHasDataTemplate attribute and
        /// CreateViewOptions, so a rename changes both together.
        /// </summary>
        private const string AdministrationDataTemplate = "AdministrationDataTemplate";

        private HiXObjectReference _administrationId;

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.NonCatchingNonTransactional;
            }
        }

        public GetAdministrationByIdServiceCallDefinition(HiXObjectReference administrationId, string view, bool editable)
            : base(view, editable)
        {
            _administrationId = administrationId;
        }

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, AdministrationDataTemplate, View, ServiceDataOptions.Custom);
            // EditableObjects is set from the constructor's flag after the options are built, so
            // each call carries the caller's editable choice to the service.
            viewOptions.EditableObjects = Editable;

            return GetService(context).GetAdministrationByIdAsync(_administrationId, viewOptions);
        }
    }
}
