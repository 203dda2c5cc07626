using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Views
{
    /// <summary>
    /// Edits a consult registration.
    /// </summary>
    public interface IConsultRegistrationView : IView
    {
    }
}
