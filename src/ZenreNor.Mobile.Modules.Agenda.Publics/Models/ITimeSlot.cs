using System;
using System.Collections.Generic;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	/// <summary>
	/// A free time slot; StartDateTime and EndDateTime are available alongside the separate Date
	/// and Time.
	/// </summary>
	public interface ITimeSlot : IObjectModel
	{
		DateTime Date { get; }
		DateTime Time { get; }
		DateTime StartDateTime { get; }
		DateTime EndDateTime { get; }
		ISubAgenda Subagenda { get; }
		int Duration { get; }
		ILocation Location { get; }
		IEnumerable<IAppointmentCode> AppointmentCodes { get; }
		/// <remarks>
		/// Shows the timeslot compacter, this is only for display purposes, uses the property StartDateTimePlan of the appointment slot
		/// </remarks>
		string DisplayValue { get; }
	}
}
