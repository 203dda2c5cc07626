using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// The region with the series of a DICOM document.
    /// </summary>
    public interface IDicomSeriesRegionView : IView
    {
    }
}
