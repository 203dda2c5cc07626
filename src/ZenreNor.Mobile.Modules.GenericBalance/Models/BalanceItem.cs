using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.GenericBalance.Models.Base;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.GenericBalance.Models {

	/// <summary>
	/// Balans component item transfer model
	/// </summary>
	public class BalanceItem: GenericBalanceBaseObjectModel, IBalanceItem {

		/// <summary>
		/// Inititialize a instance of the <see cref="BalanceItem"/> class
		/// </summary>
		/// <param name="dataSource"></param>
		public BalanceItem(ExchangeObject dataSource) : base(dataSource) {
		}

		/// <summary>
		/// Gets the value with unit
		/// </summary>
		public string ValueString => Value + " " + Unit;

		/// <summary>
		/// Gets the value as displayed by the backing object.
		/// </summary>
		public string Value => this["Value"].DisplayValue;

		/// <summary>
		/// Gets the unit as displayed by the backing object.
		/// </summary>
		public string Unit => this["Unit"].DisplayValue;

		/// <summary>
		/// Gets the source link
		/// </summary>
		public ObjectModel SourceLink => (ObjectModel)this["SourceLink"].Value;

	}
}
