using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// The patient meal groups.
    /// </summary>
    public interface IPatientMealGroupsView : IView
    {
    }
}
