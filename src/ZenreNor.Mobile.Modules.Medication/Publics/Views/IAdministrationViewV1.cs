using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// An administration (version 1).
    /// </summary>
    public interface IAdministrationViewV1 : IView
    {
    }
}
