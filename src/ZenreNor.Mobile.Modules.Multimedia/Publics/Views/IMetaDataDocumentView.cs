using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// The meta data of a document.
    /// </summary>
    public interface IMetaDataDocumentView : IView
    {
    }
}
