using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page showing all current problems of a patient.
    /// </summary>
    public interface IActiveProblemsView : IView
    {
    }
}
