using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The overview of the goals of a patient.
    /// </summary>
    public interface IGoalRegistrationsView : IView
    {
    }
}
