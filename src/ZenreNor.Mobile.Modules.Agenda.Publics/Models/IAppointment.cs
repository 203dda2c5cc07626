using System;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	/// <summary>
	/// Appointment as shown in the agenda; AppointmentType holds values from
	/// AppointmentTypeConstants, such as the blockade code.
	/// </summary>
	public interface IAppointment : IAppointmentBase
	{
		/// <remarks>
		/// Indicates the time period on which of the appointment can also be checked in/out when it has already ended.
		/// </remarks>
		DateTime LegacyDate { get; }
		/// <remarks>
		/// Indicates that this Appointment is modelled too allow seperate appointment slots in an appointment group.
		/// </remarks>
		bool IsParentGroupAppointment { get; }
		
		/// <remarks>
		/// Mapped to 'type' in the entity AppointmentInfoType, the possible values/types for this property are defined in AppointmentTypeConstants class.
		/// </remarks>
		string AppointmentType { get; }
	}
}
