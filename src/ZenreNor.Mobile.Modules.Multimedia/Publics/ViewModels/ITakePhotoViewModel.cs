namespace ZenreNor.Mobile.Modules.Multimedia.Publics.ViewModels
{
    /// <summary>
    /// The view model of the photo taking screen.
    /// </summary>
    public interface ITakePhotoViewModel
    {
    }
}
