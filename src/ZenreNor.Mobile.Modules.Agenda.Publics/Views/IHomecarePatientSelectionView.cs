using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The selection of a homecare patient.
    /// </summary>
    public interface IHomecarePatientSelectionView : IView
    {
    }
}
