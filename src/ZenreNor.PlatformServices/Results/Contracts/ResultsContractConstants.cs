namespace ZenreNor.PlatformServices.Results.Contracts
{
    /// <summary>
    ///     Constants used by the results contract
    /// </summary>
    public static class ResultsContractConstants
    {
        /// <summary>
        ///     Contains all constant values applicable to a pathology lab result
        /// </summary>
        public static class Pathology
        {
            /// <summary>
            ///     The pathology HiX result class
            /// </summary>
            public const string ClassId = "PATHO_PA_OND";
        }

        /// <summary>
        ///     Contains all constant values applicable to a bacteriological lab result
        /// </summary>
        public static class Bacteriology
        {
            /// <summary>
            ///     The bacteriological HiX result class
            /// </summary>
            public const string ClassId = "BACLAB_PA_OND";
        }

        /// <summary>
        ///     Contains all constant values applicable to a nuclear result
        /// </summary>
        public static class Nuclear
        {
            /// <summary>
            ///     The nuclear HiX result class
            /// </summary>
            public const string ClassId = "NUCLEAR_PA_OND";
        }

        /// <summary>
        ///     Contains all constant values applicable to results 4
        /// </summary>
        public static class Result4
        {
            /// <summary>
            ///     The result HiX result class
            /// </summary>
            public const string ClassId = "UITSLAG4_PA_OND";
        }

        /// <summary>
        ///     Contains all constant values applicable to results 5
        /// </summary>
        public static class Result5
        {
            /// <summary>
            ///     The result HiX result class
            /// </summary>
            public const string ClassId = "UITSLAG5_PA_OND";
        }

        /// <summary>
        ///     Contains all constant values applicable to results 6
        /// </summary>
        public static class Result6
        {
            /// <summary>
            ///     The result HiX result class
            /// </summary>
            public const string ClassId = "UITSLAG6_PA_OND";
        }

        /// <summary>
        ///     Contains all constant values applicable to results 7
        /// </summary>
        public static class Result7
        {
            /// <summary>
            ///     The result HiX result class
            /// </summary>
            public const string ClassId = "UITSLAG7_PA_OND";
        }

        /// <summary>
        ///     Contains all constant values applicable to results 8
        /// </summary>
        public static class Result8
        {
            /// <summary>
            ///     The result HiX result class
            /// </summary>
            public const string ClassId = "UITSLAG8_PA_OND";
        }

        /// <summary>
        ///     Contains all constant values applicable to results 9
        /// </summary>
        public static class Result9
        {
            /// <summary>
            ///     The result HiX result class
            /// </summary>
            public const string ClassId = "UITSLAG9_PA_OND";
        }

        /// <summary>
        ///     Contains all constant values applicable to results 10
        /// </summary>
        public static class Result10
        {
            /// <summary>
            ///     The result HiX result class
            /// </summary>
            public const string ClassId = "UITSLAG10_PA_OND";
        }

        /// <summary>
        ///     Contains all constant values applicable to results 11
        /// </summary>
        public static class Result11
        {
            /// <summary>
            ///     The result HiX result class
            /// </summary>
            public const string ClassId = "UITSLAG11_PA_OND";
        }

        /// <summary>
        ///     Contains all constant values applicable to command objects
        /// </summary>
        public static class Commands
        {
            /// <summary>
            ///     The identifier for the quick command to add a request for sharing information
            /// </summary>
            public const string Request = "commands.result.request";
        }

        /// <summary>
        ///     Contains all data template identifiers
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            ///     The template identifier for the bacteriology result overview
            /// </summary>
            public const string BacteriologyResultTemplate = "BacteriologyResultTemplate";

            /// <summary>
            ///     The template identifier for the pathology result overview
            /// </summary>
            public const string PathologyResultTemplate = "PathologyResultTemplate";

            /// <summary>
            ///     The template identifier for the nuclear result overview
            /// </summary>
            public const string NuclearResultTemplate = "NuclearResultTemplate";

            /// <summary>
            ///     The template identifier for the result 4 overview
            /// </summary>
            public const string Results4ResultTemplate = "Results4ResultTemplate";

            /// <summary>
            ///     The template identifier for the result 5 overview
            /// </summary>
            public const string Results5ResultTemplate = "Results5ResultTemplate";

            /// <summary>
            ///     The template identifier for the result 6 overview
            /// </summary>
            public const string Results6ResultTemplate = "Results6ResultTemplate";

            /// <summary>
            ///     The template identifier for the result 7 overview
            /// </summary>
            public const string Results7ResultTemplate = "Results7ResultTemplate";

            /// <summary>
            ///     The template identifier for the result 8 overview
            /// </summary>
            public const string Results8ResultTemplate = "Results8ResultTemplate";

            /// <summary>
            ///     The template identifier for the result 9 overview
            /// </summary>
            public const string Results9ResultTemplate = "Results9ResultTemplate";

            /// <summary>
            ///     The template identifier for the result 10 overview
            /// </summary>
            public const string Results10ResultTemplate = "Results10ResultTemplate";

            /// <summary>
            ///     The template identifier for the result 11 overview
            /// </summary>
            public const string Results11ResultTemplate = "Results11ResultTemplate";

            /// <summary>
            ///     The template identifier for the bacteriology result 2 overview
            /// </summary>
            public const string BacteriologyResultTemplate2 = "BacteriologyResultTemplate2";

            /// <summary>
            ///     The template identifier for the pathology result 2 overview
            /// </summary>
            public const string PathologyResultTemplate2 = "PathologyResultTemplate2";

            /// <summary>
            ///     The template identifier for the nuclear 2 result overview
            /// </summary>
            public const string NuclearResultTemplate2 = "NuclearResultTemplate2";

            /// <summary>
            ///     The template identifier for the result 4 2 overview
            /// </summary>
            public const string Results4ResultTemplate2 = "Results4ResultTemplate2";

            /// <summary>
            ///     The template identifier for the result 5 2 overview
            /// </summary>
            public const string Results5ResultTemplate2 = "Results5ResultTemplate2";

            /// <summary>
            ///     The template identifier for the result 6 2 overview
            /// </summary>
            public const string Results6ResultTemplate2 = "Results6ResultTemplate2";

            /// <summary>
            ///     The template identifier for the result 7 2 overview
            /// </summary>
            public const string Results7ResultTemplate2 = "Results7ResultTemplate2";

            /// <summary>
            ///     The template identifier for the result 8 2 overview
            /// </summary>
            public const string Results8ResultTemplate2 = "Results8ResultTemplate2";

            /// <summary>
            ///     The template identifier for the result 9 2 overview
            /// </summary>
            public const string Results9ResultTemplate2 = "Results9ResultTemplate2";

            /// <summary>
            ///     The template identifier for the result 10 2 overview
            /// </summary>
            public const string Results10ResultTemplate2 = "Results10ResultTemplate2";

            /// <summary>
            ///     The template identifier for the result 11 2 overview
            /// </summary>
            public const string Results11ResultTemplate2 = "Results11ResultTemplate2";
        }

        #region ExchangeObject constants

        /// <summary>
        ///     The HiX property that indicates the status of a result
        /// </summary>
        public const string Status = "Status";

        /// <summary>
        ///     The HiX property that indicates the modify date
        /// </summary>
        public const string ModifyDate = "MutatieDatum";

        /// <summary>
        ///     The HiX property that indicates the sample date
        /// </summary>
        public const string SampleDate = "MonsterDatum";

        /// <summary>
        ///     The HiX property that indicates the applicant
        /// </summary>
        public const string Applicant = "Aanvrager";

        /// <summary>
        ///     The HiX property that indicates the report date
        /// </summary>
        public const string ReportDate = "VerslagDatum";

        #endregion
    }
}
