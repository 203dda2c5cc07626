using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The tabs with the appointments of a patient.
    /// </summary>
    public interface IPatientAppointmentsTabView : IView
    {
    }
}
