using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <summary>
    /// Gives the lookups of the fields shown when an appointment is authorized: appointment codes, DBCs and
    /// requesting physicians.
    /// </summary>
    public interface IFieldLookupRepository : IRepository
    {
        /// <summary>
        /// The appointment codes <paramref name="appointment"/> can take.
        /// </summary>
        IServiceCaller<IEnumerable<IAppointmentCode>> GetAppointmentCodeLookup(IAppointmentBase appointment);

        /// <summary>
        /// The DBCs <paramref name="appointment"/> can be registered on.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> GetDBCLookup(IAppointmentBase appointment);

        /// <summary>
        /// The physicians that can be the requesting physician of <paramref name="appointment"/>.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> GetRequestingPhysicianLookup(AppointmentWithPatient appointment);

        /// <summary>
        /// The requesting physician with id <paramref name="physicianId"/> from the lookup of <paramref name="appointment"/>.
        /// </summary>
        Task<IObjectModel> GetFilteredRequestingPhysicianFromLookup(AppointmentWithPatient appointment, HiXObjectReference physicianId);
    }
}
