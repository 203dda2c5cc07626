using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Balance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Balance.Models
{
    /// <summary>
    /// Represents one side (in or out) of a fluid balance (METINGEN_VCHTBLNSDET).
    /// </summary>
    public class FluidBalanceDetail : ObjectModel, IFluidBalanceDetail
    {
        #region Constructors
        /// <param name="dataSource">Contains the data for this <see cref="FluidBalanceDetail"/> instance.</param>
        public FluidBalanceDetail(ExchangeObject dataSource) : base(dataSource)
        {
        }
        #endregion

        #region Interface implementation
        /// <summary>
        /// Gets the total of this side, or null when the result holds no total.
        /// </summary>
        public double? Total => ToDouble(this["Totaal"].Value);
        #endregion

        #region Internal methods
        /// <summary>
        /// Turns a numeric field value into a double; null stays null.
        /// </summary>
        internal static double? ToDouble(object value) => value == null ? (double?)null : Convert.ToDouble(value);
        #endregion
    }
}
