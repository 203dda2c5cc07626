using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Views
{
    /// <summary>
    /// The consult settings to pick from for a registration part.
    /// </summary>
    public interface IConsultRegistrationSettingsView : IView
    {
    }
}
