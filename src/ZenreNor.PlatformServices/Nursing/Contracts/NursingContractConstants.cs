/*
 * Holds the class-id strings and the view, data-template and field names that the nursing
 * contract's attributes and callers use to identify exchanged object types. Each entity gets its
 * own nested static class with a ClassId, and some add Views, DataTemplates or Fields groups. The
 * values must be const because attribute arguments, such as those on INursingServiceAsync, have to
 * be compile-time constants. A const is also copied into each compiled caller, so changing one
 * means rebuilding every assembly that references it.
 */
namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    public static class NursingContractConstants
    {
        public static class NursingProblems
        {
            /// <summary>
            /// Return class of GetNursingDiagnosesForPatient and the expected class of every
            /// problemRegistrationId parameter.
            /// </summary>
            public const string ClassId = "VPK_PROBREG"; 
        }

        public static class CustomNursingDiagnosesView
        {
            /// <summary>
            /// Used for the desiredViews collections of the diagnosis, category and report queries,
            /// and as the return class of GetMyAllowedNursingViews.
            /// </summary>
            public const string ClassId = "VPK_CPVIEW";

            public static class DataTemplates
            {
                public const string Default = "NursingViewDataTemplate";
            }
        }

        public static class Activity
        {
            public const string ClassId = "VPK_ACTIV";
        }

        public static class ActivityPlan
        {
            public const string ClassId = "VPK_PLAN";
        }

        public static class AnswerSet
        {
            public const string ClassId = "VRLIJST_LSTOPSLG";
        }

        public static class Questionnaire
        {
            public const string ClassId = "VRLIJST_LIJSTDEF";
        }

        public static class CustomActivityView
        {
            public const string ClassId = "VPK_CAVIEW";
        }

        public static class CustomActivityViewItem
        {
            public const string ClassId = "VPK_CAVIEWITEM";
        }

        public static class NursingReport
        {
            /// <summary>
            /// Along with NursingProblemCategory, this entity also names a default view, a default
            /// data template and a set of field names.
            /// </summary>
            public const string ClassId = "VPK_PROBREGDIENST";

            public static class Views
            {
                public const string Default = "NursingReport";
            }

            public static class DataTemplates
            {
                public const string Default = "NursingReportDataTemplate";
            }

            public static class Fields
            {
                /// <summary>
                /// In several entries the constant's name and its string differ (ReportId holds
                /// ProbRegDienstID), so code must look fields up through these constants rather
                /// than by the C# names.
                /// </summary>
                public const string AnswerSet = "Beantwoording";
                public const string DateTime = "DatumTijd";
                public const string ProblemRegistrationId = "RegistratieID";
                public const string ReportId = "ProbRegDienstID";
                public const string ProblemRegistration = "ProbleemRegistratie";
                public const string Shift = "Shift";
                public const string XmlReport = "XmlReport";
                public const string IsReportEditableForCurrentUser = "IsReportEditableForCurrentUser";
                public const string HasRtfFormatting = "HasRtfFormatting";
            }
        }

        public static class NursingShift
        {
            public const string ClassId = "VPK_DIENST";
        }

        public static class NursingProblemCategory
        {
            public const string ClassId = "VPK_PROBREGCAT";

            public static class Views
            {
                public const string Default = "NursingDiagnosisCategory";
            }

            public static class DataTemplates
            {
                public const string Default = "NursingDiagnosisCategoryDataTemplate";
            }            

            public static class Fields
            {
                public const string Description = "Description";
                public const string Registrations = "Registrations";
            }
        }

        public static class ConsultCareInstance
        {
            /// <summary>
            /// Also the class of careInstanceTypeId and of the GetNursingCareInstanceTypes results.
            /// </summary>
            public const string ClassId = "CONSULT_CAREINSTANCE";
        }

        public static class GroupedNursingReport
        {
            public const string ClassId = "VPK_GRNURSREPO";
        }

        public static class PredefinedText
        {
            public const string ClassId = "PDTEXT_PREDEFTEX";
        }

        public static class PredefinedTextExecutor
        {
            public const string ClassId = "PDTEXT_EXECUTOR";
        }

        public static class PredefinedTextDictionaryLink
        {
            public const string ClassId = "PDTEXT_DICLINK";
        }
    }
}
