/*
 * Exposes the chosen agenda and sub-agenda, each as an id with a display label.
 */
namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
    public interface IAppointmentSelectionSettings
    {
        string AgendaId { get; }
        string AgendaLabel { get; }
        string SubAgendaId { get; }
        string SubAgendaLabel { get; }
    }
}
