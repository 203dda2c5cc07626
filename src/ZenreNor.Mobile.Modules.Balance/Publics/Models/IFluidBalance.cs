using ZenreNor.Mobile.Core.Data;
using System;

namespace ZenreNor.Mobile.Modules.Balance.Publics.Models
{
    /// <summary>
    /// A fluid balance summary: what went in, what went out and the net total up to a moment.
    /// </summary>
    public interface IFluidBalance : IObjectModel
    {
        /// <summary>
        /// Gets the net total (in minus out), or null when the result holds no total.
        /// </summary>
        double? Total { get; }

        /// <summary>
        /// Gets the detail of what went in.
        /// </summary>
        IFluidBalanceDetail DetailIn { get; }

        /// <summary>
        /// Gets the detail of what went out.
        /// </summary>
        IFluidBalanceDetail DetailOut { get; }

        /// <summary>
        /// Gets the end date and time of the balance, or null when the result holds none.
        /// </summary>
        DateTime? To { get; }
    }
}
