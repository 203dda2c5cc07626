using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page showing the items of the activity plan.
    /// </summary>
    public interface IActivityPlanView : IView
    {
    }
}
