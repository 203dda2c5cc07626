namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields {
    /// <summary>
    /// Holds all virtual field names which are used in the Nursing report object.
    /// </summary>
    internal class NursingReportObjectFields {
        public const string Description = "Description";
        public const string HasRtfFormatting = "HasRtfFormatting";
        /// <summary>
        /// The constant name differs from its value; the record field is "StructuredReport".
        /// </summary>
        public const string IsStructuredReport = "StructuredReport";
        public const string DateTime = "DatumTijd";
        public const string ProblemRegistration = "ProbleemRegistratie";
        public const string Shift = "Shift";
        public const string IsReportEditableForCurrentUser = "IsReportEditableForCurrentUser";
        /// <summary>
        /// The answer set and its answers hold the structured content of a report.
        /// </summary>
        public const string AnswerSet = "Beantwoording";
        public const string Answers = "Antwoorden";
    }
}
