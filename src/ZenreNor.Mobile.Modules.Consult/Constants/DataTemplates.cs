namespace ZenreNor.Mobile.Modules.Consult.Constants
{
    /// <summary>
    /// Contains constants for datatemplates.
    /// </summary>
    public static class DataTemplates
    {
        /// <summary>
        /// Registration draft datatemplate for V2.
        /// </summary>
        public const string RegistrationDraftDataTemplateV2 = "ConsultRegistrationDraftTemplateV2";

        /// <summary>
        /// Registration draft datatemplate for V3.
        /// </summary>
        public const string RegistrationDraftDataTemplateV3 = "ConsultRegistrationDraftTemplateV3";

        /// <summary>
        /// A datatemplate for consult registration.
        /// </summary>
        public const string RegistrationDataTemplate = "ConsultRegistrationTemplate";

        /// <summary>
        /// A datatemplate for the draft version of a consult registration part.
        /// </summary>
        public const string RegistrationDraftPartDataTemplateV2 = "ConsultRegistrationDraftPartTemplateV2";

        /// <summary>
        /// A datatemplate for the navigation object.
        /// </summary>
        public const string NavigationObject = "ConsultNavigationObjectDataTemplate";

        /// <summary>
        /// A datatemplate for the navigation object
        /// </summary>
        public const string NavigationObjectV2 = "ConsultNavigationObjectDataTemplateV2";

        /// <summary>
        /// A datatemplate for the navigation object
        /// </summary>
        public const string NavigationObjectV3 = "ConsultNavigationObjectDataTemplateV3";

        /// <summary>
        /// A datatemplate for a consult registration part that has a filter
        /// </summary>
        public const string RegistrationPartFilterTemplate = "ConsultRegistrationPartForFilterTemplate";

        /// <summary>
        /// A datatemplate for a consult registration part that has a filter
        /// </summary>
        public const string RegistrationPartFilterfieldsTemplate = "ConsultRegistrationPartWithFilterfieldsTemplate";

        /// <summary>
        /// A datatemplate for a consult registration part that has a filter
        /// </summary>
        public const string RegistrationPartFilterfieldsTemplateV2 = "ConsultRegistrationPartWithFilterfieldsTemplateV2";

        /// <summary>
        /// A data template for the consult filter data.
        /// </summary>
        public const string FilterDataTemplateName = "ConsultRegistrationPartFilterDataTemplate";

        /// <summary>
        /// A data template for the items form search history
        /// </summary>
        public const string SearchHistoryTemplate = "ConsultReportSearchHistoryDataTemplate";

        /// <summary>
        /// A datatemplate for the primary care filterdata
        /// </summary>
        public const string PrimaryCareFilterDataTemplateName = "ConsultReportPrimaryCareFilterDataTemplate"; 

        /// <summary>
        /// A datatemplate for the secondary care filterdata
        /// </summary>
        public const string SecondaryCareFilterDataTemplateName = "ConsultReportSecondaryCareFilterDataTemplate";
    }

    /// <summary>
    /// Available insert setting log type codes.
    /// </summary>
    public static class InsertSettingLogTypeCodes
    {
        /// <summary>
        /// Log type code for a setting inserted through navigation.
        /// </summary>
        public const string InsertNavigationCode = "N";

        /// <summary>
        /// Log type code for a setting inserted through an F4 list.
        /// </summary>
        public const string InsertF4listCode = "F";
    }
}
