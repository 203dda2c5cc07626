/*
 * Groups the string codes for functional types as public constants, from multi-letter codes such
 * as "PROPHY" down to single letters such as "D". Nothing else lives here, so callers compare or
 * pass these exact strings instead of repeating the literals.
 */
namespace ZenreNor.Mobile.Modules.Dcr.Publics
{
    /// <summary>
    /// Because every member is const, the compiler copies each value into the code that uses it.
    /// Changing a value therefore means rebuilding every assembly that references it.
    /// </summary>
    public static class FunctionalTypes
    {
        public const string Prophylaxis = "PROPHY";

        public const string PrimaryCareEpisode = "PRIMEP";

        public const string Complication = "C";

        public const string Isolation = "I";

        public const string MedicalHistory = "V";

        public const string DieDiagnose = "DIED";

        public const string OncologicalDiagnose = "ONCD";

        public const string DialysisDiagnose = "DIAD";

        /// <summary>
        /// Diagnose ("D") and DieDiagnose ("DIED") are different codes, and comparison is on the
        /// whole string.
        /// </summary>
        public const string Diagnose = "D";

        public const string RevalidationMainGoal = "REVMAI";

        public const string RevalidationSubGoal = "REVSUB";

        public const string RevalidationAction = "REVACT";

        public const string HomeCareAttention = "HOMATT";

        public const string Attention = "ATT";

        public const string DomesticViolence = "DOMATT";

        public const string NursingAndCareAttention = "VVATT";

        public const string DialysisAttention = "DIAATT";

        public const string NutritionAttention = "NUTATT";

        public const string NursingAttention = "NURATT";

        public const string ORAttention = "ORATT";
    }
}
