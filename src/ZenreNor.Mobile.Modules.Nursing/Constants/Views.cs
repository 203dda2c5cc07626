/*
 * Builds the module's view paths by prefixing each view name with
 * ApplicationInfo.ApplicationViewFolder. The static initializers run once, when the Views type is
 * initialized, so every path keeps the folder value from that moment and ignores later changes to
 * it.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Nursing.Constants {
    public class Views {
        /// <summary>
        /// Unlike the readonly fields, this one, the next two, AnswerSetWithSubAnswerSets and
        /// AnswerSetResultView are writable, so any code can replace these paths at run time.
        /// </summary>
        public static string NursingCareInstanceView =
            ApplicationInfo.ApplicationViewFolder + "NursingCareInstance";

        public static string NursingDiagnoseCategoryView =
            ApplicationInfo.ApplicationViewFolder + "NursingDiagnosisCategory";

        public static string NursingReportView =
            ApplicationInfo.ApplicationViewFolder + "NursingReport";

        public static readonly string NursingShiftsView =
            ApplicationInfo.ApplicationViewFolder + "NursingShifts";

        public static readonly string MyActivityViewsView =
            ApplicationInfo.ApplicationViewFolder + "MyActivityViews";

        public static readonly string NursingActivities =
            ApplicationInfo.ApplicationViewFolder + "NursingActivities";

        /// <summary>
        /// This path ends in an upper-case _V2, unlike the lower-case _v2 in the data template
        /// keys.
        /// </summary>
        public static readonly string NursingActivitiesV2 =
            ApplicationInfo.ApplicationViewFolder + "NursingActivities_V2";

        public static readonly string GoalRegistration = ApplicationInfo.ApplicationViewFolder + "GoalRegistration";
        public static readonly string GoalRegistrationDetail = ApplicationInfo.ApplicationViewFolder + "GoalRegistrationDetail";
        public static readonly string NursingDiagnosis = ApplicationInfo.ApplicationViewFolder + "NursingDiagnosis";

        public static string AnswerSetWithSubAnswerSets = ApplicationInfo.ApplicationViewFolder + "AnswerSetWithSubAnswerSets";
        public static string AnswerSetResultView = ApplicationInfo.ApplicationViewFolder + "AnswerSetResult";

        public static readonly string GroupedNursingReport = ApplicationInfo.ApplicationViewFolder + "GroupedNursingReport";

        public static readonly string MyShiftBedOccupationView = ApplicationInfo.ApplicationViewFolder + "MyShiftBedOccupation";
    }
}
