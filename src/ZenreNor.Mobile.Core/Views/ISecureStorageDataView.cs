using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The view listing the data held in the secure storage.
    /// </summary>
    public interface ISecureStorageDataView : IView
    {
    }
}
