using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The overview of the problem registrations of a patient.
    /// </summary>
    public interface INursingProblemRegistrationView : IView
    {
    }
}
