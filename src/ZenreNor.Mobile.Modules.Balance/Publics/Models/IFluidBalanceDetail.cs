using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Balance.Publics.Models
{
    /// <summary>
    /// One side (in or out) of a fluid balance.
    /// </summary>
    public interface IFluidBalanceDetail : IObjectModel
    {
        /// <summary>
        /// Gets the total of this side, or null when the result holds no total.
        /// </summary>
        double? Total { get; }
    }
}
