using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views.PatientMenuInputRegionViews
{
    /// <summary>
    /// The region in which the dishes of a patient menu are ordered (version 3).
    /// </summary>
    public interface IPatientMenuOrderInputRegionViewV3 : IView
    {
    }
}
