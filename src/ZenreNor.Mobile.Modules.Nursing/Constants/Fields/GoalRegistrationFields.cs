/*
 * Holds string constants for goal registration objects, mostly field names; StateCompletedCode is
 * a one-character value kept alongside them.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields
{
    public class GoalRegistrationFields
    {
        public const string Registration = "Registratie";
        public const string StateCode = "StateCode";
        public const string StateCompletedCode = "C";
        public const string StartDate = "StartDate";
        public const string TargetDate = "TargetDate";
    }
}
