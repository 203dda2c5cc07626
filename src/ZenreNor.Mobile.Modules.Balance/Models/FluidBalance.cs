using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Balance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Balance.Models
{
    /// <summary>
    /// Represents a fluid balance summary (METINGEN_VCHTBLDETIN).
    /// </summary>
    public class FluidBalance : ObjectModel, IFluidBalance
    {
        #region Constructors
        /// <param name="dataSource">Contains the data for this <see cref="FluidBalance"/> instance.</param>
        public FluidBalance(ExchangeObject dataSource) : base(dataSource)
        {
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// The in and out details become <see cref="FluidBalanceDetail"/> models; every other field
        /// falls back to the default handling.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
            => name switch
            {
                "DetailIn" => new ObjectObjectModelField<FluidBalanceDetail>(name, field, obj => new FluidBalanceDetail(obj), this),
                "DetailUit" => new ObjectObjectModelField<FluidBalanceDetail>(name, field, obj => new FluidBalanceDetail(obj), this),
                _ => base.CreateField(name, field),
            };
        #endregion

        #region Interface implementation
        /// <summary>
        /// Gets the net total (in minus out), or null when the result holds no total.
        /// </summary>
        public double? Total => FluidBalanceDetail.ToDouble(this["Totaal"].Value);

        /// <summary>
        /// Gets the detail of what went in.
        /// </summary>
        public IFluidBalanceDetail DetailIn => this["DetailIn"].Value as IFluidBalanceDetail;

        /// <summary>
        /// Gets the detail of what went out.
        /// </summary>
        public IFluidBalanceDetail DetailOut => this["DetailUit"].Value as IFluidBalanceDetail;

        /// <summary>
        /// Gets the end date and time of the balance, or null when the result holds none.
        /// </summary>
        public DateTime? To => this["TotDatumTijd"].Value as DateTime?;
        #endregion
    }
}
