using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page on which a nursing report can be viewed and edited.
    /// </summary>
    public interface IUpdateNursingReportView : IView
    {
    }
}
