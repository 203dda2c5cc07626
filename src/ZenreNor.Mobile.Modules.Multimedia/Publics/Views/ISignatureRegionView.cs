using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// The region in which a signature is drawn.
    /// </summary>
    public interface ISignatureRegionView : IView
    {
    }
}
