using System.Collections.Generic;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Repositories
{
	/// <summary>
	/// Fetches the agendas for the current user.
	/// </summary>
	public interface IAgendaRepository : IRepository
	{
		/// <summary>
		/// Returns a caller, so the request only runs when the caller is executed.
		/// </summary>
		IServiceCaller<IEnumerable<IAgenda>> MyAgendasServiceCaller();

        /// <summary>
        /// Provide a list of agendas that can be used to determine which consultation history to show or search in. These agendas can only potentialy 
        /// have an appointment on the given date returned. The agendas returned are sorted based on reversed date. For example: if an agenda has an 
        /// appointment on the 16-07-2018 it will rank higher up as an agenda with an appointment on 13-07-2018. 
        /// </summary>
        /// <returns> Returns a list of agenda's ordered by the latest available date with the following data: agenda id, agenda description. </returns>
        IServiceCaller<IEnumerable<IAgenda>> MyAppointmentHistoryAgendas();
	}
}
