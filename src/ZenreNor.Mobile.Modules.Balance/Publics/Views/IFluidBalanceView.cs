using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Balance.Publics.Views
{
    /// <summary>
    /// The fluid balance of a patient.
    /// </summary>
    public interface IFluidBalanceView : IView
    {
    }
}
