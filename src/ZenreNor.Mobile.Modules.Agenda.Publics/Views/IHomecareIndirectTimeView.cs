using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The screen to add or edit a homecare indirect time.
    /// </summary>
    public interface IHomecareIndirectTimeView : IView
    {
    }
}
