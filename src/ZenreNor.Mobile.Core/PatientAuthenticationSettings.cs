/*
 * Holds whether patient authentication is an emergency procedure and its reason, with one shared
 * instance created on first access to Default.
 */
namespace ZenreNor.Mobile.Core
{
	internal sealed class PatientAuthenticationSettings
	{
		public bool IsEmergencyProcedure { get; set; } = false;

		public string EmergencyReason { get; set; }

		public PatientAuthenticationSettings() { }

		private static PatientAuthenticationSettings _default;

		public static PatientAuthenticationSettings Default => _default ?? (_default = new PatientAuthenticationSettings());
	}
}
