using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// A PDF document.
    /// </summary>
    public interface IDocumentPdfView : IView
    {
    }
}
