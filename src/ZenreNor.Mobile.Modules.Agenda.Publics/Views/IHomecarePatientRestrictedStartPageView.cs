using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The start page of a homecare patient, restricted by what the appointment allows.
    /// </summary>
    public interface IHomecarePatientRestrictedStartPageView : IView
    {
    }
}
