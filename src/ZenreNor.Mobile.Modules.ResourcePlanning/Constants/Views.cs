/*
 * View path strings, each built by prefixing a view name with the application view folder.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Constants
{
	internal static class Views
	{
		#region Helpers

		/// <summary>
		/// Concatenates without adding a separator. The fields below call this once, at type
		/// initialization, so later changes to the folder do not reach them.
		/// </summary>
		private static string CreateViewString(string viewName)
		{
			return ApplicationInfo.ApplicationViewFolder + viewName;
		}
		#endregion

		#region Views
		public static string PlanObjects = CreateViewString("PlanObjects");

		public static string Programs = CreateViewString("Programs");

		public static string Specialisms = CreateViewString("Specialisms");

		public static string Physicians = CreateViewString("Physicians");

		public static string ProgramResourceMap = CreateViewString("ProgramResourceMap");

		public static string PatientAppointmentsInGroup = CreateViewString("PatientAppointmentsInGroup");
		#endregion
	}
}
