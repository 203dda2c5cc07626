/*
 * Holds the string identifiers that the emergency room service contract shares with its data
 * classes: for each class a ClassId and, where defined, the names of its fields, views and data
 * templates. IEmergencyRoomService and IEmergencyRoomServiceAsync pass the ClassId values to
 * HiXClassId attributes, which tag each operation's return value and reference parameters. The
 * generated proxies repeat these values as string literals, so a change here must be copied there.
 * Every member is a const string, so callers compile its value in and must be rebuilt after it
 * changes.
 */
namespace ZenreNor.PlatformServices.EmergencyRoom.Contracts
{
    /// <summary>
    /// Contains all constants that are part of the interface of the <see cref="IEmergencyRoomService"/> contract.
    /// </summary>
    public static class EmergencyRoomContractConstants
    {
        #region Classes

        /// <summary>
        /// Its ClassId tags the nullable locationId parameter of GetActiveRegistrations.
        /// </summary>
        public static class Location
        {
            public const string ClassId = "CSZISLIB_LOCCODE";

            public static class Fields
            {
                public const string LocationCode = "LocatiecodeCode";
                /// <summary>
                /// The same description field string also appears in Specialism and Status.
                /// </summary>
                public const string Description = "Omschrijving";
            }

            public static class Views
            {
                public const string Default = "Location";
            }
        }

        /// <summary>
        /// Its ClassId tags the specialismIds collection parameter of GetActiveRegistrations.
        /// </summary>
        public static class Specialism
        {
            public const string ClassId = "CSZISLIB_SPEC";

            public static class Fields
            {
                public const string Code = "Code";
                public const string Description = "Omschrijving";
            }

            public static class Views
            {
                public const string Default = "Specialism";
            }
        }

        /// <summary>
        /// Its ClassId tags the nullable practitionerId parameter of GetActiveRegistrations.
        /// </summary>
        public static class Practitioner
        {
            public const string ClassId = "CSZISLIB_ARTS";


            public static class Fields
            {
                public const string SpecialismCode = "__Specialisme";
            }

            public static class Views
            {
                public const string Default = "Practitioner";
            }
        }

        /// <summary>
        /// Its ClassId tags the statusIds collection parameter of GetActiveRegistrations.
        /// </summary>
        public static class Status
        {
            public const string ClassId = "SEH_SEHSTAT";

            public static class Fields
            {
                public const string Code = "Statuscode";
                public const string Description = "Omschrijving";
            }

            public static class Views
            {
                public const string Default = "Status";
            }
        }
        /// <summary>
        /// Only a ClassId is defined, used as the return tag of GetEmergencyRoomBedsForMyLocation.
        /// </summary>
        public static class EmergencyRoomBed
        {
            public const string ClassId = "SEH_SHBEDDEN";
        }
        public static class Registration
        {
            /// <summary>
            /// This ClassId tags the results of GetActiveRegistrations and
            /// GetEmergencyRegistration, and also the emergencyRegistrationId parameter.
            /// </summary>
            public const string ClassId = "SEH_SEHREG";

            public static class Fields
            {
                public const string ERNumber = "SEHNummer";
                public const string PatientNumber = "Patientnummer";
                public const string Status = "Status";
            }

            public static class Views
            {
                public const string Default = "Registration";
                public const string RegistrationWithFellowPractitioners = "RegistrationWithFellowPractitioners";
            }

            public static class DataTemplates
            {
                public const string Default = "Registration";
            }
        }

        public static class ActiveRegistrationFilterData
        {
            /// <summary>
            /// Its ClassId tags the single object returned by GetMyActiveRegistrationFilterData.
            /// </summary>
            public const string ClassId = "ER_FILTERDAT";

            public static class Fields
            {
                public const string Locations = "Locations";
                public const string Specialisms = "Specialisms";
                public const string Practitioners = "Practitioners";
                public const string Statuses = "Statuses";
                public const string DefaultLocation = "DefaultLocation";
                public const string DefaultSpecialisms = "DefaultSpecialisms";
            }

            public static class Views
            {
                public const string Default = "ActiveRegistrationFilterData";
            }
            /// <summary>
            /// The data template name is the same string as the default view name, as it is in
            /// Registration.
            /// </summary>
            public static class DataTemplates
            {
                public const string Default = "ActiveRegistrationFilterData";
            }
        }
        #endregion
    }
}
