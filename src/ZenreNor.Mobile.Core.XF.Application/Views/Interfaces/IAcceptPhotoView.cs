using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.XF.Application.Views.Interfaces
{
    /// <summary>
    /// The view showing a taken photo to accept or retake.
    /// </summary>
    public interface IAcceptPhotoView : IView
    {
    }
}
