using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow
{
    /// <summary>
    /// Fixed codes shared with the server configuration. Changing a value breaks matching against
    /// existing definitions, actions and icons.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Single-letter codes for duration units. Their meaning comes from these names, so a value
        /// must stay unique within this set.
        /// </summary>
        internal static class DurationUnitId
        {
            public const string Minutes = "n";

            public const string Hours = "u";

            public const string Days = "d";

            public const string Weeks = "w";

            public const string Months = "m";

            public const string Years = "j";
        }

        /// <summary>
        /// Codes of the order definitions that the mobile app looks up. Each value must match an
        /// order definition that is configured on the server.
        /// </summary>
        internal static class EnvironmentVariables
        {
            /// <summary>
            /// Radiology Order Definition
            /// </summary>
            public const string RadiologyOrderDefinition = "MOBRAD";

            /// <summary>
            /// Laboratory Order Definition
            /// </summary>

            public const string LabOrderDefinition = "MOBLAB";

            /// <summary>
            /// Text to self in de patient profile
            /// </summary>
            public const string TextToSelfOrderDefinition = "DT00000001";
        }

        /// <summary>
        /// External class identifiers used to match object references by class. They are compared
        /// as exact strings, so the case and underscores must be kept.
        /// </summary>
        internal static class ExternalClassIds
        {
            /// <summary>
            /// The patient external class
            /// </summary>
            public const string Patient = "PATIENT_PATIENT";

            /// <summary>
            /// The report external class
            /// </summary>
            public const string Report = "OVZGEN_OVZGEN";

            /// <summary>
            /// The specialism external class
            /// </summary>
            public const string Specialism = "CSZISLIB_SPEC";
        }

        /// <summary>
        /// Ids of global actions. The Belgian photo import has its own id, so code that handles
        /// photo import must check both ids.
        /// </summary>
        internal static class GlobalActionIds
        {
            /// <summary>
            /// The action to import dictation
            /// </summary>
            public const string Dictate = "DT000060";

            /// <summary>
            /// The action to import a photo
            /// </summary>
            public const string ImportPhotoFromCamera = "CS000691";

            /// <summary>
            /// The action to for import a photo in Belgium
            /// </summary>
            public const string BelgianImportPhotoFromCamera = "BE000030";

            /// <summary>
            /// The action To check (Tot mijn taken)
            /// </summary>
            public const string Check = "CS000689";// actie 'Tot mijn taken'

        }

        /// <summary>
        /// Ids for various resources
        /// </summary>
        internal static class IconGuids
        {
            /// <summary>
            /// Default icon for an order definition
            /// </summary>
            public const string OrderDefinitionDefault = "{7119C378-4947-4CBF-A57E-AB078B6F79C7}";
            
            /// <summary>
            /// Default icon for an order report
            /// </summary>
            public const string OrderReportDefault = "{D0721888-E1EE-4F74-9D20-BEE508623945}";

            /// <summary>
            /// The icon for the 'My tasks' report aka 'Tot mijn taken'
            /// </summary>
            public const string MyTasksReport = "{48A922F9-4CDF-4DD2-A3B1-0796A6DC897D}";
        }

        /// <summary>
        /// Key values for various resources
        /// </summary>
        internal static class IconKeys
        {
            /// <summary>
            /// The workflow image source
            /// </summary>
            public const string WorkflowImageSource = "WorkflowImageSource";
        }


        /// <summary>
        /// constaints for an order definition
        /// </summary>
        internal static class OrderDefinition
        {
            /// <summary>
            /// The prefix for an orderdefinition 
            /// </summary>
            public const string MobilePrefix = "Mobile : ";
        }

        /// <summary>
        /// Field names that the workflow code recognises by name. A field with this name changes
        /// the formatted name of the linked object.
        /// </summary>
        internal static class OrderFields
        {
            /// <summary>
            /// The name for a specific workflow fiel, that changes the Value of the FormattedName
            /// </summary>
            public const string DisplayValueSettingLinkedObject = "DisplayValueSettingLinkedObject";
        }

        /// <summary>
        /// Data templates that the service call definitions ask for; each one must exist on the server.
        /// </summary>
        internal static class RequiredDataTemplates
        {
            /// <summary>
            /// The template of an order-fields configuration object (ORDERCOM_FIELDS).
            /// </summary>
            public const string OrderFields = WorkflowContractConstants.OrderFields.DataTemplates.Default;

            /// <summary>
            /// The template of an order with the values of its fields.
            /// </summary>
            public const string DraftOrderFieldValues = WorkflowContractConstants.Order.DataTemplates.OrderFields;

            /// <summary>
            /// The template of an order in an order list.
            /// </summary>
            public const string Orders = "Orders";
        }

        /// <summary>
        /// Codes of the global actions of an order.
        /// </summary>
        internal static class GlobalActions
        {
            /// <summary>
            /// The action that completes an order.
            /// </summary>
            public const string AFG = WorkflowContractConstants.OrderGlobalAction.Actions.Voltooien;
        }

        /// <summary>
        /// Names of the order fields that the workflow code recognises by name.
        /// </summary>
        internal static class WorkflowFieldNames
        {
            /// <summary>
            /// The field that holds the setting of the order.
            /// </summary>
            public const string Setting = WorkflowContractConstants.OrderField.FieldNames.Setting;
        }
    }
}
