using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// A single DICOM image.
    /// </summary>
    public interface ISingleDicomImageView : IView
    {
    }
}
