using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Views
{
    /// <summary>
    /// The view shown as the title of the patient navigation page.
    /// </summary>
    public interface IPatientNavigationPageTitleView : IView
    {
    }
}
