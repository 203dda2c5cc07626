/*
 * Details view model for a waiting-list entry. It keeps the entry in its own read-only property,
 * set once in the constructor, for the view to bind to.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    internal class WaitingListPatientAppointmentDetailsViewModel : ObjectViewModel<IWaitingListAppointment>
    {
        public IWaitingListAppointment WaitingListAppointment { get; }

        public WaitingListPatientAppointmentDetailsViewModel(IWaitingListAppointment waitingListAppointment)
        {
            WaitingListAppointment = waitingListAppointment;
        }
    }
}
