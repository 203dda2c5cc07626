using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page on which the start and end date of a shift in the nursing report are edited.
    /// </summary>
    public interface IEditNursingReportShiftView : IView
    {
    }
}
