namespace ZenreNor.Mobile.Modules.ResourcePlanning.Constants
{
	internal static class DataTemplates
	{
		/// <summary>
		/// Template for older platforms, kept as the last fallback in the versioning list.
		/// </summary>
		public const string PlanObject = "PlanObjectTemplate";
		public const string PlanObjectV2 = "PlanObjectTemplate_V2";
		public const string ProgramResourceMap = "ProgramResourceMapTemplate";
		public const string PatientAppointmentsInGroupTemplate = "PatientAppointmentsInGroupTemplate";

		/// <summary>
		/// Contains a list of DataTemplates that are required by the Planning module, but are not available in all versions of the WebAPI.
		/// The first item in this list is the latest version and the model for that item is specificially defined in the Planningmodel (see PlanObject.cs)
		/// All subsequent entries are templates used in old versions of the platform, those entries are rendered by the PlanObject.cs model without any knowledge in the model.
		/// </summary>
		public static string[] PlanObjectTemplatesVersioning = new string[] {PlanObjectV2, PlanObject};
	}
}
