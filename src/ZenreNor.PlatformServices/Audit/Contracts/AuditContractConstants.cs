using System;

namespace ZenreNor.PlatformServices.Audit.Contracts {
    /// <summary>
    /// These strings name server-side classes, templates and fields, so changing one breaks callers
    /// and servers that match on the old text.
    /// </summary>
    public static class AuditContractConstants {

        /// <summary>
        /// Contains SeeLog specific information
        /// </summary>
        public static class Audit {
            /// <summary>
            /// Used as the declared class id of the collection returned by
            /// GetFileAccessDatesCollection.
            /// </summary>
            public const String ClassId = "AUDITLOG_SEELOG";

            /// <summary>
            /// Contains datatemplates used for See log classes
            /// </summary>
            public static class DataTemplates {
                public const String Default = "AuditTemplate";
            }

            /// <summary>
            /// Field names of fields which are used in the See Log
            /// </summary>
            public static class Fields {
                /// <summary>
                /// Field names are the stored attribute names, so keep them exactly as the server
                /// returns them, casing included.
                /// </summary>
                public const String PatientId = "PATIENTNUMMER";
                /// <summary>
                /// Same value as SeelogPatient.Fields.DateTime; the two classes name their
                /// timestamp field alike.
                /// </summary>
                public const String DateTime = "DATUMTIJD";
            }
        }

        public static class SeeLogUserWithListRelativeId {
            /// <summary>
            /// Declared class id of the collections returned by both WithListRelativeId operations.
            /// </summary>
            public const String ClassId = "DYN_SL_USRLSTRELID";

            /// <summary>
            /// Contains templates of the See Log user with list relative id classes 
            /// </summary>
            public static class DataTemplates {
                public const String Default = "SeelogUserWithListRelativeId";
            }

            /// <summary>
            /// Field names of fields which are return as attribute names in the See Log user with list relative id class
            /// </summary>
            public static class Fields {
                public const String MutationUser = "MUTATIEGEBRUIKER";
                public const String ListRelativeId = "LISTRELATIVEID";
                /// <summary>
                /// These entries are mixed case while the ones above are upper case; each must
                /// match the returned attribute name exactly.
                /// </summary>
                public const String FirstSeeLogs = "FirstSeeLogs";
                public const String Function = "Function";
                public const String Department = "Department";
            }
        }

        public static class SeelogPatient {
            /// <summary>
            /// Declared class id of the collection returned by GetFileAccessCountCollection.
            /// </summary>
            public const String ClassId = "DYN_SL_PATIENT";
            
            /// <summary>
            /// Contains templates of the See Log patient classes 
            /// </summary>
            public static class DataTemplates {
                public const String Default = "SeelogPatientTemplate";
            }

            public static class Fields {
                public const string DateTime = "DATUMTIJD";
                public const string Count = "COUNT";
            }
        }
    }
}
