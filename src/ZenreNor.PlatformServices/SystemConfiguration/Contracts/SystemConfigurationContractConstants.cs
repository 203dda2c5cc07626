/*
 * Holds the class identifiers, data template names and field names that the service contracts
 * refer to. They are const so they can be used as attribute arguments, such as the HiXClassId
 * attributes on contract returns and parameters.
 */
namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
    public static class SystemConfigurationContractConstants
    {
        public static class ContextFilter
        {
            /// <summary>
            /// Tags the result of GetMyContextFilterForContextFilterRole in both the sync and async
            /// contracts.
            /// </summary>
            public const string ClassId = "ZISCON_INVCONT";
            
            public static class DataTemplates
            {
                public const string Default = "ContextFilterDataTemplate";
                /// <summary>
                /// Kept beside Default, so both template names stay available.
                /// </summary>
                public const string ContextFilterDataTemplateV2 = "ContextFilterDataTemplateV2";
            }
        }

        public static class ContextFilterRole
        {
            public const string ClassId = "ZISCON_INVCONROL";
        }

        public static class EmergencySearchReason
        {
            /// <summary>
            /// Tags the GetEmergencyReasons results.
            /// </summary>
            public const string ClassId = "AUDITLOG_NDZKKZ";

            public static class DataTemplates
            {
                public const string Default = "EmergencyReasonTemplate";
            }

            public static class Fields
            {
                public const string Description = "Omschrijving";
            }
        }

        public static class LogOnGroup
        {
            /// <summary>
            /// Used for both the GetLoginGroup parameter and its result, and for the log on group
            /// collections in ISystemService.
            /// </summary>
            public const string ClassId = "ZISCON_INLOGGROEP";

            public static class DataTemplates
            {
                public const string Default = "LoginGroupDataTemplate";
            }
            
            public static class Fields
            {
                /// <summary>
                /// A constant's name can differ from its value, as Id does here, so refer to fields
                /// by the constant.
                /// </summary>
                public const string Id = "Code";
                public const string Description = "OMSCHRIJVING";
                public const string SearchCode = "SearchCode";
                public const string Blocked = "GEBLOKKEERD";
                public const string IsLoginGroup = "IS_INLOGGROEP";
                public const string IsServiceAccount = "SERVICEACCOUNT";
                public const string Active = "ACTIEF";
                public const string TimeRestricted = "TIJDSRESTRICTIEACTIEF";
            }
        }

        public static class User
        {
            public const string ClassId = "ZISCON_USER";
        }

		public static class WebLinkParameter
		{
			public const string ClassId = "ZP_WEBLINKPARAM";

			public static class Fields
			{
				public const string StringOne = "StringOne";
				public const string Patient = "Patient";
				public const string ContextObject = "ContextObject";
			}

			/// <summary>
			/// Patient is both a name in Fields and this nested class, which holds its own ClassId.
			/// </summary>
			public static class Patient
			{
				public const string ClassId = "PATIENT_PATIENT";
			}
		}
    }
}
