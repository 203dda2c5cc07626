namespace ZenreNor.Mobile.Modules.Multimedia.Publics.ViewModels
{
    /// <summary>
    /// The view model of the DICOM images of a document.
    /// </summary>
    public interface IDicomImagesViewModel
    {
    }
}
