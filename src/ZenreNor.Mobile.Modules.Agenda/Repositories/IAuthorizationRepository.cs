using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <summary>
    /// Authorizes appointments: checks whether one may be authorized, gives its patient appointments and
    /// resources, and saves their values.
    /// </summary>
    public interface IAuthorizationRepository : IRepository
    {
        /// <summary>
        /// Whether <paramref name="appointment"/> may be authorized.
        /// </summary>
        IServiceCaller<bool> CanExecuteAuthorizeAppointment(IAppointment appointment);

        /// <summary>
        /// Whether the server can tell if an appointment may be authorized.
        /// </summary>
        Task<bool> IsCanAuthorizeAppointmentAvailableAsync();

        /// <summary>
        /// The resources of <paramref name="appointment"/>.
        /// </summary>
        IServiceCaller<IEnumerable<IAuthorizationAppointmentResource>> GetResourcesFromGroup(IAppointment appointment);

        /// <summary>
        /// The patient appointments of <paramref name="appointment"/>.
        /// </summary>
        IServiceCaller<IEnumerable<IAuthorizationPatientAppointment>> GetPatientAppointmentsFromGroup(IAppointment appointment);

        /// <summary>
        /// Saves the authorization values of a patient appointment.
        /// </summary>
        IServiceCaller<IAuthorizationPatientAppointment> SetPatientAppointmentValues(IAuthorizationPatientAppointment patientAppointment, IObjectModel dbc, IPhysician requestingPhysician, ICancellationReason notCompleteReason, bool isComplete);

        /// <summary>
        /// Saves the direct time of a resource appointment.
        /// </summary>
        IServiceCaller<IAuthorizationAppointmentResource> SetResourceValues(IAuthorizationAppointmentResource resourceAppointment, int directTimeInMinutes, bool directTimeValidated);

        /// <summary>
        /// Authorizes <paramref name="appointment"/> with an appointment code and a physician.
        /// </summary>
        IServiceCaller<IAppointmentSlot> AuthorizeAppointment(IAppointment appointment, IAppointmentCode appointmentCode, IPhysician physician);
    }
}
