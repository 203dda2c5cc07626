using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.GenericBalance.Publics.Views
{
    /// <summary>
    /// The items of a balance component, grouped by component.
    /// </summary>
    public interface IBalanceComponentView : IView
    {
    }
}
