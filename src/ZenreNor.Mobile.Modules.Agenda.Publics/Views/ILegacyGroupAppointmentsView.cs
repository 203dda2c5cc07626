using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The patient appointments of a group appointment, for servers without plan objects.
    /// </summary>
    public interface ILegacyGroupAppointmentsView : IView
    {
    }
}
