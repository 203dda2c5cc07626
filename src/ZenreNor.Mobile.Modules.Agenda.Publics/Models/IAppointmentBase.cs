using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	/// <summary>
	/// What every kind of appointment shares: it is a server object that belongs to a patient, so it
	/// can open that patient's dossier.
	/// </summary>
	public interface IAppointmentBase : IPatientInfo
	{
	}
}
