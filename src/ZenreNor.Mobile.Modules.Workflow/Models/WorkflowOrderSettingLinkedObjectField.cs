using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Enums;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// A workflow order orderfield that displays a setting link object.
    /// </summary>
    /// <remarks>
    /// Depending on the setting selected in a settingpickerfield, the contents of this orderfield will change.
    /// The orderfield will toggle its visibility and editability depending on whether a link object is available for the setting that is currently selected.
    /// A visible editable orderfield for this link object will always be mandatory, making it impossible to place or change an order without selecting an object.
    /// This mandatory editable orderfield will only be displayed when a link object is available for the currently selected settings.
    /// In the form config a hideinitially must be specified to prevent this orderfield from being shown to the customer when he first opens the form.
    /// </remarks>
    internal class WorkflowOrderSettingLinkedObjectField : WorkflowOrderObjectField, ISettingLinkedObjectField
    {
        #region SettingIds

        // identifiers for the settings the setting linked object field will show.
        private const string settingId_Operation = "O";
        private const string settingId_Clinical = "K";
        private const string settingId_EmergencyRoom = "S";
        private const string settingId_Preoperative = "R";

        #endregion

        private IObjectModel _setting;
        private IWorkflow _workflow;
        private bool _available;

        /// <inheritdoc />
        public WorkflowOrderSettingLinkedObjectField(ExchangeObject dataSource) : base(dataSource, (IPager<IEnumerable<IObjectModel>>)null, null)
        {
        }

        /// <summary>
        /// PropertyChanged method for the available property
        /// </summary>
        /// <param name="available">Whether a workflow with setting linked object field and configuration is currently available</param>
        public void ToggleAvailability(bool available)
        {
            // Hidden, required and visibility are only re-raised when availability actually
            // changes. The description is always re-raised, because the setting may have changed
            // while availability stayed the same.
            if (available != _available)
            {
                _available = available;
                RaisePropertyChanged(nameof(HideInitially));
                RaisePropertyChanged(nameof(Required));
                RaisePropertyChanged(nameof(Visibility));
            }

            RaisePropertyChanged(nameof(Description));
        }

        /// <inheritdoc />
        protected override string GetDescription()
        {
            // A null setting or null id gives the generic caption. A void id is not checked here,
            // unlike the read-only field.
            var setting = _setting?.ObjectId?.ObjectIds[0] ?? string.Empty;

            switch (setting)
            {
                case settingId_Clinical: return ResourceService.GetResource("Workflow", "SettingLinkedObjectCaption_Clinical");
                case settingId_Operation: return ResourceService.GetResource("Workflow", "SettingLinkedObjectCaption_Operation");
                case settingId_EmergencyRoom: return ResourceService.GetResource("Workflow", "SettingLinkedObjectCaption_EmergencyRoom");
                case settingId_Preoperative: return ResourceService.GetResource("Workflow", "SettingLinkedObjectCaption_Preoperative");
            }

            return ResourceService.GetResource("Workflow", "SettingLinkedObjectCaption");
        }

        /// <inheritdoc />
        public override async Task InitializeAsync()
        {
            // Until a workflow is supplied, nothing happens and the field keeps its current
            // availability.
            if (_workflow != null)
            {
                var available = await CanShowSettingLinkedObjectField(_workflow, _setting);
                ToggleAvailability(available);

                if (available && _setting != null && !_setting.ObjectId.IsVoid)
                {
                    // The lookup is scoped to both the workflow and the chosen setting, so it must
                    // be rebuilt whenever the setting changes.
                    LookupServiceCaller =
                        OrderRepository.GetSettingLinkedObjectLookupForWorkflow(_workflow.ObjectId, _setting.ObjectId).AsPager<IEnumerable<IObjectModel>>();

                    await base.InitializeAsync();
                }
            }
        }

        /// <summary>
        /// Reinitialize the visibility of the setting linked object field, this needs to be done because workflows are possibly not yet initialized when form is loaded.
        /// </summary>
        /// <param name="setting">The chosen setting to determine the label of the setting linked object field</param>
        /// <param name="workflow">The workflow for which you need the data, this is the same workflow that is currently being requested</param>
        /// <returns>A bool value which is true when the field should be shown</returns>
        public async Task<bool> ReinitializeVisibility(IObjectModel setting, IWorkflow workflow = null)
        {
            _setting = setting;

            if (workflow != null)
                _workflow = workflow;

            // Clearing IsInitialized lets the base initialization run again for the new setting.
            IsInitialized = false;
            await InitializeAsync();
            return Visibility != OrderFieldVisibility.Hidden;
        }

        private async Task<bool> CanShowSettingLinkedObjectField(IWorkflow workflow, IObjectModel setting)
        {
            var available = _workflow != null && setting != null && !setting.ObjectId.IsVoid;

            if (available)
            {
                var caller = OrderRepository.NeedsSettingLinkedObjectForWorkflow(workflow.ObjectId, setting.ObjectId);
                // If the server call is not available, the field is treated as not needed, so it
                // stays hidden and optional.
                available = await caller.IsAvailableAsync() ? (bool) await caller.ExecuteAsync() : false;
            }

            return available;
        }

        /// <inheritdoc />
        protected override bool GetHideInitially()
        {
            // Availability drives all three states together: when available, the field is shown,
            // editable and required; otherwise it is hidden and optional.
            return !_available;
        }

        /// <inheritdoc />
        protected override bool GetRequired()
        {
            return _available;
        }

        /// <inheritdoc />
        protected override OrderFieldVisibility GetVisibility()
        {
            if (!_available)
                return OrderFieldVisibility.Hidden;

            return OrderFieldVisibility.Editable | OrderFieldVisibility.Shown;
        }
    }
}
