using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.GenericBalance.Publics.Models
{
    /// <summary>
    /// One component (in or out) of a balance with its total and items.
    /// </summary>
    public interface IBalanceComponent : IObjectModel
    {
    }
}
