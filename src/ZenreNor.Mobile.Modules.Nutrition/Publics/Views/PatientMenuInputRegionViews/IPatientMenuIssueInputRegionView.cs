using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views.PatientMenuInputRegionViews
{
    /// <summary>
    /// The region in which the issued dishes of a patient menu are registered.
    /// </summary>
    public interface IPatientMenuIssueInputRegionView : IView
    {
    }
}
