using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.GenericBalance.Publics.Views
{
    /// <summary>
    /// The balance of the current patient.
    /// </summary>
    public interface IBalanceView : IView
    {
    }
}
