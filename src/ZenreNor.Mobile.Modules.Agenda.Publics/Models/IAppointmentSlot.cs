using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	/// <summary>
	/// One appointment slot in a sub-agenda; this is what the check-in and check-out calls return.
	/// </summary>
	public interface IAppointmentSlot : IAppointmentBase
	{
		string SubAgendaName { get; }
		string PatientListName { get; }
		string LocationDescription { get; }
		
		/// <remarks>
		/// Mapped to 'type' in the entity AppointmentInfoType, the possible values/types for this property are defined in AppointmentTypeConstants class.
		/// </remarks>
		string AppointmentType { get; }
	}
}
