using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.GenericBalance.Models {

	/// <summary>
	/// Transport model describing a balance validation
	/// </summary>
	public class BalanceValidation : ObjectModel, IBalanceValidation {

		/// <summary>
		/// Instantiate a new instance of the <see cref="BalanceValidation"/> class
		/// </summary>
		public BalanceValidation(ExchangeObject dataSource) : base(dataSource) {}

		/// <summary>
		/// Gets the datetime on which the balance started
		/// </summary>
		public DateTime StartDateTime => (DateTime) this["StartDateTime"].Value;

		/// <summary>
		/// Gets the datetime on which the balance was validated
		/// </summary>
		public DateTime ValidationDateTime => (DateTime) this["ValidationDateTime"].Value;

	}
}
