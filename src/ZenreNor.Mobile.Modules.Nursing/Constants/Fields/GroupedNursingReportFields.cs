/*
 * Holds grouped nursing report field names; its ProblemRegistration value differs from
 * NursingReportObjectFields', so use the class matching the object.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields {
    internal class GroupedNursingReportFields {
        public const string Reports = "Reports";
        public const string IndicatorScores = "IndicatorScores";
        public const string DateTime = "DateTime";
        public const string Shift = "Shift";
        public const string ProblemRegistration = "ProblemRegistration";
        public const string IsInCurrentShift = "IsInCurrentShift";
    }
}
