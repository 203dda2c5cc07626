/*
 * Fetches one administer action by reference through IAdministerActionServiceAsync and returns it
 * as a single exchange object. View and Editable reach the medication base class through the
 * constructor. ExecuteCallAsync copies them into view options together with a fixed data template.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion
{
    [RequiresHasOperation(typeof(IAdministerActionServiceAsync), nameof(IAdministerActionServiceAsync.GetAdministerActionByIdAsync))]
    [RequiresHasDataTemplate(DataTemplate)]
    public class GetAdministerActionByIdServiceCallDefinition : MedicationBaseObjectServiceCallDefinition<IAdministerActionServiceAsync>
    {
        /// <summary>
        /// The attribute and ExecuteCallAsync share this constant, so the declared template
        /// requirement and the template actually requested cannot drift apart. Unlike the infusion
        /// calls, this definition never falls back to the older template name.
        /// </summary>
        private const string DataTemplate = "AdministerActionDataTemplate2";
        
        private readonly HiXObjectReference _administerActionId;
        
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medication;
        
        public GetAdministerActionByIdServiceCallDefinition(HiXObjectReference administerActionId, string view, bool editable) : base(view, editable)
        {
            _administerActionId = administerActionId;
        }
        
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions viewOptions = CreateViewOptions(context, DataTemplate, View,
                ServiceDataOptions.VersionControl);
            viewOptions.EditableObjects = Editable;

            return await GetService(context).GetAdministerActionByIdAsync(_administerActionId, viewOptions);
        }
    }
}
