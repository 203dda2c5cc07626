/*
 * Read-only view of an appointment for editing: agenda, sub-agenda, code, location and requesting
 * physician, planned start and end split into separate date and time values, legacy date and time,
 * description, memo, and flags for group, multi-resource, combination and authorized appointments.
 */
using System;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	public interface IEditableAppointment : IAppointmentBase
	{
		IAgenda Agenda { get; }
		ISubAgenda Subagenda { get; }
		IAppointmentCode AppointmentCode { get; }
		ILocation Location { get; }
		IPhysician RequestingPhysician { get; }
		DateTime LegacyDate { get; }
		DateTime LegacyTime { get; }
		DateTime StartDatePlan { get; }
		DateTime StartTimePlan { get; }
		DateTime EndDatePlan { get; }
		DateTime EndTimePlan { get; }
		string AppointmentDescription { get; }
		string Memo { get; }
		bool IsParentGroupAppointment { get; }
		bool IsGroupAppointment { get; }
		bool IsMultiResource { get; }
		bool IsCombinationAppointment { get; }
		bool IsAuthorized { get; }
	}
}
