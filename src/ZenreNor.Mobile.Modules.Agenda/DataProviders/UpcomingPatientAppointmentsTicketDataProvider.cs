/*
 * Creates the upcoming-appointments call for the context it is given; ticket grouping and logo
 * stamping come from PatientAppointmentsTicketBaseDataProvider.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders
{
    /// <inheritdoc />
    internal class UpcomingPatientAppointmentsTicketDataProvider : PatientAppointmentsTicketBaseDataProvider
    {
        /// <inheritdoc />
        protected override Task<IServiceCaller> CreateServiceCaller(IHasContext hasContext)
        {
            return Task.FromResult<IServiceCaller>(PatientAppointmentsRepository.Instance.GetUpcomingPatientAppointments(hasContext));
        }
    }
}
