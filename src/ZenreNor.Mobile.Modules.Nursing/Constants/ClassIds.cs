/*
 * Groups the class id strings the nursing module passes around as object types; being public
 * const, each value is copied into every compiled call site, so assemblies using them must be
 * rebuilt when a value changes.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Constants {
    /// <summary>
    /// This file contains a list of class ids which are constants, eg: "VPK_PROBREG" which are hardcoded in our code.
    /// </summary>
    public static class ClassIds {
        public const string ProblemRegistrationCategoryClassId = "VPK_PROBREGCAT";
        /// <summary>
        /// The values of this constant and of Patient, CustomProblemView and DefinitionSource also
        /// appear as literal BelongsToLogic arguments in ProblemRegistrationController, so a change
        /// here must be repeated there.
        /// </summary>
        public const string ConsultCareInstanceTypeClassId = "CONSULT_CAREINSTANCE";
        public const string NursingReportClassId = "VPK_PROBREGDIENST";
        public const string Activity = "VPK_ACTIV";
        public const string Shift = "VPK_DIENST";
        public const string ActivityViewItem = "VPK_CAVIEWITEM";
        public const string ActivityView = "VPK_CAVIEW";
        public const string NursingReportSearchHistory = "VPK_SEARCHHISTORY";
        public const string GoalRegistration = "VPK_DOELREG";
        public const string Questionnaire = "VRLIJST_LIJSTDEF";
        public const string Patient = "PATIENT_PATIENT";
        public const string GroupedNursingReport = "VPK_GRNURSREPO";
        public const string IndicatorScore = "VPK_INDICATORSCORE";
        public const string CustomProblemView = "VPK_CPVIEW";
        public const string ProblemRegistration = "VPK_PROBREG";
        public const string Indicator = "VPK_INDICATOR";
        public const string IndicatorRegistration = "VPK_INDICATREG";
        public const string MyShiftAnnotation = "VPK_MSANNOTATION";
        public const string MyShiftBedOccupation = "VPK_MSBEDOCCUPATION";
        public const string MyShiftActivity = "VPK_MSACTIVITY";
        public const string DefinitionSource = "VPK_DEFSOURCE";
    }
}
