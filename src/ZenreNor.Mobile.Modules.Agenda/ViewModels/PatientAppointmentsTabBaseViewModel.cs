/*
 * Abstract base for the appointment tab lists. Every tab shows grouped items, and selecting an
 * item runs an async command that opens a details page chosen by each subclass.
 */
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.DataProviders;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public abstract class PatientAppointmentsTabBaseViewModel<T> : CollectionViewModel<T>
    {
        public abstract string Title { get; }

        protected PatientAppointmentsTabBaseViewModel()
        {
            IsGrouped = true;
            // The selected item arrives as the command parameter and is passed straight to
            // NavigateDetailsPageAsync.
            SelectionCommand = new AsyncCommand(NavigateDetailsPageAsync);
        }
        protected abstract Task NavigateDetailsPageAsync(object selectedAppointment);
    }
}
