using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Views
{
    /// <summary>
    /// The screen to add or edit a DCR registration.
    /// </summary>
    public interface IEditDcrRegistrationView : IView
    {
    }
}
