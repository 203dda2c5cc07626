using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// A DICOM document.
    /// </summary>
    public interface IDocumentDicomView : IView
    {
    }
}
