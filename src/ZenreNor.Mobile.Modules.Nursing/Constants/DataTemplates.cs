/*
 * Holds the keys of the nursing module's data templates as string constants. Several templates
 * exist in numbered versions side by side. Each versioned value is the unversioned key with an _v2
 * to _v5 suffix, and the older keys stay defined next to the newer ones. Moving to another version
 * therefore means referencing a different constant, not editing a value.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Constants {
    public class DataTemplates {
        public const string NursingReportDataTemplate = "NursingReportDataTemplate";
        /// <summary>
        /// The constant names drop the underscore and mix lower-case v here with upper-case V
        /// further down, so only the value has to match the template key.
        /// </summary>
        public const string NursingReportDataTemplatev2 = "NursingReportDataTemplate_v2";
        public const string NursingReportDataTemplatev3 = "NursingReportDataTemplate_v3";
        public const string NursingReportDataTemplatev4 = "NursingReportDataTemplate_v4";
        public const string NursingReportSearchHistoryDataTemplate = "NursingReportSearchHistoryDataTemplate";
        public const string NursingDiagnosisCategoryDataTemplate = "NursingDiagnosisCategoryDataTemplate";
        public const string NursingDiagnosisCategoryDataTemplateV2 = "NursingDiagnosisCategoryDataTemplate_v2";
        public const string ActivityDataTemplate = "ActivityDataTemplate";
        public const string ActivityDataTemplateV2 = "ActivityDataTemplate_v2";
        public const string ActivityDataTemplateV3 = "ActivityDataTemplate_v3";
        public const string ActivityDataTemplateV4 = "ActivityDataTemplate_v4";
        public const string ActivityDataTemplateV5 = "ActivityDataTemplate_v5";
        public const string MyActivityViewsDataTemplate = "MyActivityViewsDataTemplate";
        public const string MyActivityViewsDataTemplateV2 = "MyActivityViewsDataTemplate_v2";
        public const string NursingShiftDataTemplate = "NursingShiftDataTemplate";
        public const string NursingShiftDataTemplateV2 = "NursingShiftDataTemplate_v2";
        public const string GoalRegistrationDataTemplate = "GoalRegistrationDataTemplate";
        /// <summary>
        /// These two values lack the DataTemplate suffix the other keys share, and AnswerSetResult
        /// is a prefix of the first, so they must be compared in full.
        /// </summary>
        public const string AnswerSetResultWithSubAnswerSets = "AnswerSetResultWithSubAnswerSets";
        public const string AnswerSetResult = "AnswerSetResult";
        public const string GroupedNursingReportDataTemplate = "GroupedNursingReportDataTemplate";
        public const string GroupedNursingReportForEditingDataTemplate = "GroupedNursingReportForEditingDataTemplate";
        public const string GroupedNursingReportForEditingDataTemplateV2 = "GroupedNursingReportForEditingDataTemplate_v2";
        public const string MyShiftActivityDataTemplate = "MyShiftActivityDataTemplate";
        public const string MyShiftAnnotationDataTemplate = "MyShiftAnnotationDataTemplate";
        public const string MyShiftBedOccupationDataTemplate = "MyShiftBedOccupationDataTemplate";
        public const string MyShiftBedOccupationDataTemplateV2 = "MyShiftBedOccupationDataTemplate_v2";
    }
}
