using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.Workflow.Publics.Enums;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// A WorkflowOrderReadOnlySettingLinkedObjectField is an orderfield that displays the link object that was passed with the setting in a SettingPickerField
    /// </summary>
    internal class WorkflowOrderReadOnlySettingLinkedObjectField : WorkflowOrderBaseField<IObjectModel>
    {
        #region SettingIds

        // identifiers for the settings the setting linked object field will show.
        private const string settingId_Operation = "O";
        /// <summary>
        /// The first part of the setting's object id is compared against these letters to pick a
        /// caption.
        /// </summary>
        private const string settingId_Clinical = "K";
        private const string settingId_EmergencyRoom = "S";
        private const string settingId_Preoperative = "R";

        #endregion
        
        private IObjectModel _setting;

        /// <summary>
        /// Initializes an instance of the WorkflowOrderReadOnlySettingLinkedObjectField
        /// </summary>
        /// <param name="setting"> The current setting chosen in the SettingPickerField </param>
        public WorkflowOrderReadOnlySettingLinkedObjectField(IObjectModel setting) : base(null)
        {
            Setting = setting;
        }

        /// <summary>
        /// The setting chosen in the SettingPickerField.
        /// </summary>
        public IObjectModel Setting
        {
            get => _setting;
            set
            {
                _setting = value;
                RaisePropertyChanged(nameof(Setting));
            }
        }

        /// <inheritdoc />
        public override OrderFieldTypes OrderFieldType => OrderFieldTypes.Object;

        /// <inheritdoc />
        public override PostValueField GetPostValue()
        {
            return Value != null ? new PostValueField(FieldName, PostValueFieldType.Object, Value.ObjectId) : null;
        }

        /// <inheritdoc />
        protected override string GetDescription()
        {
            var settingId = _setting?.ObjectId;

            // A null or void setting falls through to the generic caption, as does an unknown id
            // letter.
            if (settingId?.IsVoid == false)
            {
                switch (settingId.ObjectIds[0])
                {
                    case settingId_Clinical: return ResourceService.GetResource("Workflow", "SettingLinkedObjectCaption_Clinical");
                    case settingId_Operation: return ResourceService.GetResource("Workflow", "SettingLinkedObjectCaption_Operation");
                    case settingId_EmergencyRoom: return ResourceService.GetResource("Workflow", "SettingLinkedObjectCaption_EmergencyRoom");
                    case settingId_Preoperative: return ResourceService.GetResource("Workflow", "SettingLinkedObjectCaption_Preoperative");
                }
            }

            return ResourceService.GetResource("Workflow", "SettingLinkedObjectCaption");
        }

        /// <inheritdoc />
        protected override bool GetHideInitially()
        {
            return false;
        }

        /// <inheritdoc />
        protected override bool GetRequired()
        {
            return false;
        }

        /// <inheritdoc />
        protected override OrderFieldVisibility GetVisibility()
        {
            // The field is always shown and never required, whatever the setting.
            return OrderFieldVisibility.Shown;
        }
    }
}
