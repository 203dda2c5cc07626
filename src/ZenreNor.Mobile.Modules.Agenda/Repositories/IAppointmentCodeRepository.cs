using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <summary>
    /// Gives the appointment codes an appointment can take in an agenda or a subagenda.
    /// </summary>
    public interface IAppointmentCodeRepository : IRepository
    {
        /// <summary>
        /// The appointment codes of <paramref name="agenda"/>.
        /// </summary>
        IServiceCaller<IEnumerable<IAppointmentCode>> GetAppointmentCodesForAgenda(IAgenda agenda);

        /// <summary>
        /// The appointment codes of <paramref name="subagenda"/>.
        /// </summary>
        IServiceCaller<IEnumerable<IAppointmentCode>> GetAppointmentCodesForSubagenda(ISubAgenda subagenda);
    }
}
