using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// The region with the image of a document with one image.
    /// </summary>
    public interface ISingleDocumentRegionView : IView
    {
    }
}
