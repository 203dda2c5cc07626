using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The start page of a homecare patient.
    /// </summary>
    public interface IHomecarePatientStartPageView : IView
    {
    }
}
