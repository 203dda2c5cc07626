using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	/// <summary>
	/// A sub-agenda (AGENDA_SUBAGEND) of an agenda; shown by its name, then its description.
	/// </summary>
	public interface ISubAgenda : IObjectModel
	{
		/// <summary>
		/// The name of the sub-agenda.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The description of the sub-agenda.
		/// </summary>
		string Description { get; }
	}
}
