using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The selection of the arrival and departure time of a homecare appointment.
    /// </summary>
    public interface IHomecarePatientArrivalAndDepartureTimeSelectionView : IView
    {
    }
}
