using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Document.Publics.Views
{
    /// <summary>
    /// The details of one document.
    /// </summary>
    public interface IDocumentDetailView : IView
    {
    }
}
