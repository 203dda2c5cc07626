using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.CommandProviders
{
    /// <summary>
    /// The bindable state of the button that takes on the appointments of another executer, and the checks
    /// that decide which of them may be taken on.
    /// </summary>
    public interface ITakeOnAppointmentsData : INotifyPropertyChanged
    {
        /// <summary>
        /// Takes on the allowed appointments.
        /// </summary>
        ICommand Command { get; }

        /// <summary>
        /// The text of the button.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Whether there are appointments that may be taken on.
        /// </summary>
        bool Available { get; }

        /// <summary>
        /// Notes whether <paramref name="physician"/>, the current user, is the executer of the appointments.
        /// </summary>
        void CheckIfPhysicianIsCurrentExecuter(IPhysician physician);

        /// <summary>
        /// Checks which of <paramref name="appointments"/> may be taken on.
        /// </summary>
        void DetermineAllowedAppointmentsToTakeOn(List<IHomecareAppointment> appointments);

        /// <summary>
        /// Forgets the appointments that may be taken on.
        /// </summary>
        void ResetAllowedAppointmentsToTakeOn();
    }
}
