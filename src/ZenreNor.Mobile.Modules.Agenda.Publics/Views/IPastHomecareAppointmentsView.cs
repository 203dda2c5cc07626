using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The past homecare appointments of a homecare activities overview.
    /// </summary>
    public interface IPastHomecareAppointmentsView : IView
    {
    }
}
