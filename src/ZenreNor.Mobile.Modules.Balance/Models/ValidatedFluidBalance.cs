using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Balance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Balance.Models
{
    /// <summary>
    /// Represents a fluid balance saved at a validation moment (METINGEN_FLDBNCVD).
    /// </summary>
    public class ValidatedFluidBalance : ObjectModel, IValidatedFluidBalance
    {
        #region Constructors
        /// <param name="dataSource">Contains the data for this <see cref="ValidatedFluidBalance"/> instance.</param>
        public ValidatedFluidBalance(ExchangeObject dataSource) : base(dataSource)
        {
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// The saved summary becomes a <see cref="Models.FluidBalance"/> model and the previous and
        /// next items become validated balances; every other field falls back to the default handling.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
            => name switch
            {
                "DetailOverzicht" => new ObjectObjectModelField<FluidBalance>(name, field, obj => new FluidBalance(obj), this),
                "PrevItem" => new ObjectObjectModelField<ValidatedFluidBalance>(name, field, obj => new ValidatedFluidBalance(obj), this),
                "NextItem" => new ObjectObjectModelField<ValidatedFluidBalance>(name, field, obj => new ValidatedFluidBalance(obj), this),
                _ => base.CreateField(name, field),
            };
        #endregion

        #region Interface implementation
        /// <summary>
        /// Gets the fluid balance saved with this validation.
        /// </summary>
        public IFluidBalance FluidBalance => this["DetailOverzicht"].Value as IFluidBalance;

        /// <summary>
        /// Gets the id of the previous validated balance, or null when there is none.
        /// </summary>
        public HiXObjectReference PreviousId => (this["PrevItem"].Value as IObjectModel)?.ObjectId;

        /// <summary>
        /// Gets the id of the next validated balance, or null when there is none.
        /// </summary>
        public HiXObjectReference NextId => (this["NextItem"].Value as IObjectModel)?.ObjectId;
        #endregion
    }
}
