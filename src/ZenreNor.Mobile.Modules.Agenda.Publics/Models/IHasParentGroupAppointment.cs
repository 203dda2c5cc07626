/*
 * Lets any type report whether it is a parent group appointment.
 */
namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
    public interface IHasParentGroupAppointment
    {
        bool IsParentGroupAppointment { get; }
    }
}
