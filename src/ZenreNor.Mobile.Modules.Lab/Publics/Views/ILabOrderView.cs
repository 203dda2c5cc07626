using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Views
{
    /// <summary>
    /// Edits a lab order.
    /// </summary>
    public interface ILabOrderView : IView
    {
    }
}
