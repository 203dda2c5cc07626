using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.XF.Application.Views.Interfaces
{
    /// <summary>
    /// The overview of the pending uploads.
    /// </summary>
    public interface IUploadsView : IView
    {
    }
}
