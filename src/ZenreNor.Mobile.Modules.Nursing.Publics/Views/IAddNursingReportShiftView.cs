using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page on which the start and end date of a shift are added to the nursing report.
    /// </summary>
    public interface IAddNursingReportShiftView : IView
    {
    }
}
