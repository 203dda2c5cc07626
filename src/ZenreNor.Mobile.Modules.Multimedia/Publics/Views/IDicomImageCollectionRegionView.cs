using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// The region with the DICOM images of a series.
    /// </summary>
    public interface IDicomImageCollectionRegionView : IView
    {
    }
}
