using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Views
{
    /// <summary>
    /// One lab result.
    /// </summary>
    public interface IResultView : IView
    {
    }
}
