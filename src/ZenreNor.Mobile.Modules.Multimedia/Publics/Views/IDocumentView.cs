using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// A multimedia document.
    /// </summary>
    public interface IDocumentView : IView
    {
    }
}
