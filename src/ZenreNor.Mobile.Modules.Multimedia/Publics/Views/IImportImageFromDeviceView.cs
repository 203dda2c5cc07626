using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// Importing images from the device.
    /// </summary>
    public interface IImportImageFromDeviceView : IView
    {
    }
}
