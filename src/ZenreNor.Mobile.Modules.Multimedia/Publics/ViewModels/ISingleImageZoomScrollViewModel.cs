namespace ZenreNor.Mobile.Modules.Multimedia.Publics.ViewModels
{
    /// <summary>
    /// The view model of a single image that can be zoomed and scrolled.
    /// </summary>
    public interface ISingleImageZoomScrollViewModel
    {
    }
}
