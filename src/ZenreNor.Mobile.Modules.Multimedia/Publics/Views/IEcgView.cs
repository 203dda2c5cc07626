using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// An ECG document.
    /// </summary>
    public interface IEcgView : IView
    {
    }
}
