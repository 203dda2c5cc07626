/*
 * Holds indicator score field names; Shift here is "Dienst", not "Shift" as in the activity and
 * report classes.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields
{
    public class IndicatorScoreFields
    {
        public const string OutcomeRegistration = "ZorgresultaatRegistratie";
        public const string Shift = "Dienst";
        public const string ProblemRegistration = "ProbleemRegistratie";
        public const string Measurement = "Meting";
        public const string IndicatorRegistration = "IndicatorRegistratie";
    }
}
