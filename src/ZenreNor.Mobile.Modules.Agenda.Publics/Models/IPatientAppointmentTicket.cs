/*
 * Patient appointment ticket with planned start date and time, a due-within-a-day flag and
 * settable logo URL.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	public interface IPatientAppointmentTicket : IObjectModel
	{
		System.DateTime StartDatePlan { get; }
		System.DateTime StartTimePlan { get; }
		bool IsDueWithinADay { get; }
		string LogoUrl { get; set; }
	}
}
