/*
 * Wraps one request that attaches a free-text note to an existing administer-action draft,
 * identified by a reference. The constructor only stores the draft reference and the note, and
 * nothing is sent until ExecuteCallAsync runs. That method builds view options from the shared
 * template name and the view, copies the inherited Editable flag onto them, and returns the
 * service's ExchangeObject.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion.Draft
{
    /// <summary>
    /// Call definition for <see cref="IAdministerActionDraftServiceAsync.AddAdministrationNoteAsync"/>
    /// </summary>
    [RequiresHasOperation(typeof(IAdministerActionDraftServiceAsync), "AddAdministrationNoteAsync")]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class AddAdministrationNoteServiceCallDefinition : MedicationBaseObjectServiceCallDefinition<IAdministerActionDraftServiceAsync>
    {
        /// <summary>
        /// Feeds both the RequiresHasDataTemplate attribute and the options built at call time, so
        /// renaming it changes both places together.
        /// </summary>
        private const string DataTemplate = "AdministerActionDraftDataTemplate";
        private readonly HiXObjectReference _administerActionDraftId;
        private readonly string _note;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Client;

        public AddAdministrationNoteServiceCallDefinition(
            HiXObjectReference administerActionDraftId,
            string note,
            string view) : base(view, true)
        {
            _administerActionDraftId = administerActionDraftId;
            _note = note;
        }
        
        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Options are built fresh on each execution from the context passed in, so nothing
            // from an earlier call is reused.
            var options = CreateViewOptions(context, DataTemplate, View);
            options.EditableObjects = Editable;
            return await GetService(context).AddAdministrationNoteAsync(_administerActionDraftId, _note, options);
        }
    }
}
