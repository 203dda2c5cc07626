namespace ZenreNor.Mobile.Modules.Multimedia.Publics.ViewModels
{
    /// <summary>
    /// The view model of the region with the DICOM images of a series.
    /// </summary>
    public interface IDicomImageCollectionRegionViewModel
    {
    }
}
