/*
 * Linked object class ids; PlanObjectRoutingProvider compares a plan object's LinkedObjectClassId
 * against Appointment.
 */
namespace ZenreNor.Mobile.Modules.ResourcePlanning.Constants
{
	internal static class SupportedPlanObjects
	{
		public const string Appointment = "AGENDA_AFSPRAAK";

		public const string SurgicalProcedure = "OK_OKINFO";

		public const string MDC = "MDC_REGISTRATION";
	}
}
