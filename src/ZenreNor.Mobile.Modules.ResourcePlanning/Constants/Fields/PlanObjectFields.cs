/*
 * Field names read from plan object data. Each linked-object name is the prefix LinkedObject_
 * followed by a SupportedPlanObjects class id, for example LinkedObject_ plus AGENDA_AFSPRAAK.
 */
using System;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Constants.Fields
{
	internal static class PlanObjectFields
	{
		public const string LinkedObjectClassId = "LinkedObjectClassId";

		public const string LinkedAppointment = "LinkedObject_AGENDA_AFSPRAAK";

		public const string LinkedMDC = "LinkedObject_MDC_REGISTRATION";

		public const string LinkedSurgicalProcedure = "LinkedObject_OK_OKINFO";

		public const string TreatmentMomentPatientNumber = "TreatmentMoment.PatientId";

		[Obsolete]
		public const string SurgicalProcedure = "Operation";
	}
}
