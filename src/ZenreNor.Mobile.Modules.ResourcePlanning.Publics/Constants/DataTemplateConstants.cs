namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Constants
{
    /// <summary>
    /// This class contains data template constants needed for retrieving items.
    /// </summary>
    public class DataTemplateConstants
    {
        /// <summary>
        /// Values are compared with exact, case-sensitive string equality whenever they are checked
        /// against template lists.
        /// </summary>
        public const string PlanObjectTemplateV2 = "PlanObjectTemplate_V2";
        public const string PatientAppointmentsInGroupTemplate = "PatientAppointmentsInGroupTemplate";
    }
}
