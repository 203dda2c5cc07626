using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	/// <summary>
	/// An appointment code (AGENDA_AFSPCODE) that can be chosen for an appointment.
	/// </summary>
	public interface IAppointmentCode : IObjectModel
	{
	}
}
