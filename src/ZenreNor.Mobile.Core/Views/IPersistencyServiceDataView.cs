using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The view listing the data stored by the persistency service.
    /// </summary>
    public interface IPersistencyServiceDataView : IView
    {
    }
}
