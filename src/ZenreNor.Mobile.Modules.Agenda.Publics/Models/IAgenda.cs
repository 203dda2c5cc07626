using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	/// <summary>
	/// An agenda (AGENDA_AGENDA) that holds sub-agendas and appointments.
	/// </summary>
	public interface IAgenda : IObjectModel
	{
	}
}
