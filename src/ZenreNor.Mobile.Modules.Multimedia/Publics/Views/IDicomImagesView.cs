using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// The DICOM images of a document.
    /// </summary>
    public interface IDicomImagesView : IView
    {
    }
}
