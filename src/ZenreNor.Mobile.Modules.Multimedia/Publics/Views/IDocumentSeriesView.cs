using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// The series of a document.
    /// </summary>
    public interface IDocumentSeriesView : IView
    {
    }
}
