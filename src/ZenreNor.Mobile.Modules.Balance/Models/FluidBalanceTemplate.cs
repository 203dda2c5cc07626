using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Balance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Balance.Models
{
    /// <summary>
    /// Represents a fluid balance template (METINGEN_FLDBSJA).
    /// </summary>
    public class FluidBalanceTemplate : ObjectModel, IFluidBalanceTemplate
    {
        #region Constructors
        /// <param name="dataSource">Contains the data for this <see cref="FluidBalanceTemplate"/> instance.</param>
        public FluidBalanceTemplate(ExchangeObject dataSource) : base(dataSource)
        {
        }
        #endregion

        #region Interface implementation
        /// <summary>
        /// Gets the context the balance is kept for: "PAT" (the patient) or "OPN" (the admittance).
        /// </summary>
        public string ContextTypeId => this["KoppelID"].Value as string;
        #endregion
    }
}
