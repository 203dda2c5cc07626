using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// A view with tabs, such as the details of an event or of a session fluid administration or loss.
    /// </summary>
    public interface ITabView : IView
    {
    }
}
