using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page on which a nursing report can be made (legacy reports).
    /// </summary>
    public interface IAddNursingReportsView : IView
    {
    }
}
