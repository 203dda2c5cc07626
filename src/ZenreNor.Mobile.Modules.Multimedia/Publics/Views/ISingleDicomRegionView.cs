using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// The region with a single DICOM image.
    /// </summary>
    public interface ISingleDicomRegionView : IView
    {
    }
}
