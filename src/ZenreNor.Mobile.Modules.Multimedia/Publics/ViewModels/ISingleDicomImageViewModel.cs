namespace ZenreNor.Mobile.Modules.Multimedia.Publics.ViewModels
{
    /// <summary>
    /// The view model of a single DICOM image.
    /// </summary>
    public interface ISingleDicomImageViewModel
    {
    }
}
