using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Billing.Publics.Views
{
    /// <summary>
    /// Adds the selected template items as acts.
    /// </summary>
    public interface IActAddView : IView
    {
    }
}
