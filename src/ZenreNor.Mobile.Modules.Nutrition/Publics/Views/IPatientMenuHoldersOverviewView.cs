using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// The overview of the patient menus.
    /// </summary>
    public interface IPatientMenuHoldersOverviewView : IView
    {
    }
}
