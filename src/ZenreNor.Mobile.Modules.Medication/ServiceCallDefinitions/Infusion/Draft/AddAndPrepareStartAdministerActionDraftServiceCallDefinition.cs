using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion.Draft
{
    /// <summary>
    /// Call definition for <see cref="IAdministerActionDraftServiceAsync.AddAndPrepareStartAdministerActionDraftAsync"/>
    /// </summary>
    [RequiresHasOperation(typeof(IAdministerActionDraftServiceAsync), "AddAndPrepareStartAdministerActionDraftAsync")]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class AddAndPrepareStartAdministerActionDraftServiceCallDefinition : MedicationBaseObjectServiceCallDefinition<IAdministerActionDraftServiceAsync>
    {
        /// <summary>
        /// The same constant feeds the RequiresHasDataTemplate attribute, so the requirement and
        /// the options always name the same template.
        /// </summary>
        private const string DataTemplate = "AdministerActionDraftDataTemplate";
        private readonly HiXObjectReference _prescriptionId;
        private readonly HiXObjectReference _dosageOnTimeId;
        private readonly HiXObjectReference _actionModelId;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Client;

        /// <summary>
        /// The base receives the view and true, and View and Editable are read back from the base
        /// when the call runs.
        /// </summary>
        public AddAndPrepareStartAdministerActionDraftServiceCallDefinition(
            HiXObjectReference prescriptionId,
            HiXObjectReference dosageOnTimeId,
            HiXObjectReference actionModelId,
            string view) : base(view, true)
        {
            _prescriptionId = prescriptionId;
            _dosageOnTimeId = dosageOnTimeId;
            _actionModelId = actionModelId;
        }
        
        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view comes from the base class, and the data template comes from the shared
            // constant above.
            var options = CreateViewOptions(context, DataTemplate, View);
            // Copies the base Editable flag into the options, so the returned draft follows the
            // flag set at construction.
            options.EditableObjects = Editable;
            return await GetService(context).AddAndPrepareStartAdministerActionDraftAsync(_prescriptionId, _dosageOnTimeId, _actionModelId, options);
        }
    }
}
