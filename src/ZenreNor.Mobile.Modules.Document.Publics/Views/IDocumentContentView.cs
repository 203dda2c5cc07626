using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Document.Publics.Views
{
    /// <summary>
    /// The content of one document, shown as HTML.
    /// </summary>
    public interface IDocumentContentView : IView
    {
    }
}
