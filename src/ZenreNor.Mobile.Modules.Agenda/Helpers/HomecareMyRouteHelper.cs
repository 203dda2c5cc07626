/*
 * Sets an appointment's HasTransferal flag by querying the order repository for the transfer
 * orders of its patient.
 */
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda.Helpers
{
    internal static class HomecareMyRouteHelper
    {
        internal static async Task CheckTranferOrdersForAppointmentAsync(IHomecareAppointment appointment)
        {
            var patientContext = new ServiceCallContext();
            await patientContext.SetPatientIdAsync(appointment.PatientNumber);
            // The context is sealed only after the patient id has been set, so the repository call
            // receives it complete.
            patientContext.Seal();
            var transferOrders = await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IOrderRepository>().GetTransferOrdersAsync(patientContext);
            // A null order list counts the same as an empty one and leaves the flag false.
            appointment.HasTransferal = transferOrders?.Any() ?? false;
        }
    }
}
