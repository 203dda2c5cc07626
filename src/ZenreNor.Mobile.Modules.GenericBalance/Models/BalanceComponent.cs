using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.GenericBalance.Models
{
    /// <summary>
    /// Represents a balance component.
    /// </summary>
    public class BalanceComponent : ObjectModel, IBalanceComponent
    {
        #region Constructors
        /// <param name="dataSource">Contains the data for this <see cref="BalanceComponent"/> instance.</param>
        public BalanceComponent(ExchangeObject dataSource) : base(dataSource)
        {
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// The BalanceItems mapping must stay here for the cast in the BalanceItems property to
        /// succeed.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
            => name switch
            {
                "BalanceItems" => new CollectionObjectModelField<BalanceItem>(name, field, obj => new BalanceItem(obj), this),
                _ => base.CreateField(name, field),
            };


        #endregion

        #region Interface implementation
        /// <summary>
        /// Gets the string representation of the total of this balance.
        /// </summary>
        public string TotalString => Total + " " + Unit;


        /// <summary>
        /// Gets the total of this balance.
        /// </summary>
        public string Total => (string)this["Total"].DisplayValue;

        /// <summary>
        /// Gets the unit of the total of this balance.
        /// </summary>
        public string Unit => (string)this["Unit"].DisplayValue;

        /// <summary>
        /// Gets the balance items.
        /// </summary>
        public IEnumerable<BalanceItem> BalanceItems => (IEnumerable<BalanceItem>)this["BalanceItems"].Value;
        #endregion
    }
}
