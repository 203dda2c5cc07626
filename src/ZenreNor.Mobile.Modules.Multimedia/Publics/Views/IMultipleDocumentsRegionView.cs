using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// The region with the images of a document with several images.
    /// </summary>
    public interface IMultipleDocumentsRegionView : IView
    {
    }
}
