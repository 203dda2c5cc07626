using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.GenericBalance.Models
{
    /// <summary>
    /// Represents a balance.
    /// </summary>
    public class Balance : ObjectModel, IBalance
    {
        #region Constructors
        /// <param name="dataSource">Contains the data for this <see cref="Balance"/> instance.</param>
        public Balance(ExchangeObject dataSource) : base(dataSource)
        {
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Only the component lists get a typed collection field, so each ExchangeObject is wrapped
        /// as a BalanceComponent; every other field falls back to the default handling.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
            => name switch
            {
                "ComponentsIn" => new CollectionObjectModelField<BalanceComponent>(name, field, obj => new BalanceComponent(obj), this),
                "ComponentsOut" => new CollectionObjectModelField<BalanceComponent>(name, field, obj => new BalanceComponent(obj), this),
                _ => base.CreateField(name, field),
            };
        #endregion

        #region Interface implementation
        /// <summary>
        /// Gets the total item in description.
        /// </summary>
        public string TotalDescriptionDisplayValue => (string)this["TotalDescription"].DisplayValue;

        /// <summary>
        /// Gets the total items that have been in.
        /// </summary>
        public double TotalItemsIn => (double)this["TotalItemsIn"].Value;

        /// <summary>
        /// Gets the total items that have been out.
        /// </summary>
        public double TotalItemsOut => (double)this["TotalItemsOut"].Value;

        /// <summary>
        /// Gets the components in the current <see cref="IBalance"/>.
        /// </summary>
        public IEnumerable<BalanceComponent> ComponentsIn => (IEnumerable<BalanceComponent>)this["ComponentsIn"].Value;

        /// <summary>
        /// Gets the components out the current <see cref="IBalance"/>.
        /// </summary>
        public IEnumerable<BalanceComponent> ComponentsOut => (IEnumerable<BalanceComponent>)this["ComponentsOut"].Value;
        #endregion
    }
}
