using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.MDC.Constants
{
	/// <summary>
	/// The application views that the MDC service calls ask the server for.
	/// </summary>
	internal static class Views
	{
		#region Helpers

		private static string CreateViewString(string viewName)
		{
			return ApplicationInfo.ApplicationViewFolder + viewName;
		}

		#endregion

		#region Views

		/// <summary>
		/// The registrations of the user's planning (patients in planning).
		/// </summary>
		public static string MdcRegistrationView = CreateViewString("MdcRegistration");

		/// <summary>
		/// The registrations of the selected patient.
		/// </summary>
		public static string MdcRegistrationForPatientView = CreateViewString("MdcRegistrationForPatient");

		/// <summary>
		/// The answer sets of a registration.
		/// </summary>
		public static string MdcAnswerSetView = CreateViewString("MdcAnswerSet");

		/// <summary>
		/// The filter data of the patients in planning.
		/// </summary>
		public static string MdcRegistrationsFilterDataView = CreateViewString("MdcRegistrationsFilterData");

		/// <summary>
		/// The filter data of the registrations per patient.
		/// </summary>
		public static string MdcRegistrationsPerPatientFilterDataView = CreateViewString("MdcRegistrationsPerPatientFilterData");

		#endregion
	}
}
