using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.OR.Publics.Views
{
    /// <summary>
    /// The surgery schedule.
    /// </summary>
    public interface ISurgeryScheduleView : IView
    {
    }
}
