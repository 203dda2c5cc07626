using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The selection of the appointments to take on from other routes.
    /// </summary>
    public interface IHomecareTakeOnAppointmentsFromRoutesSelectionView : IView
    {
    }
}
