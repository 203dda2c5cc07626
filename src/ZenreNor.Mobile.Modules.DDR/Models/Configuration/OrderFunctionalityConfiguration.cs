using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Represents a configuration container for order functionality.
	/// </summary>
	[Model("VRLIJST_ORDERFUNCONF")]
	internal class OrderFunctionalityConfiguration : BaseConfiguration, IOrderFunctionalityConfiguration
	{
		/// <summary>
		/// Creates an instance of <see cref="OrderFunctionalityConfiguration"/>.
		/// </summary>
		/// <param name="exchangeObject">The <see cref="ExchangeObject"/> of this questionnaire item.</param>
		public OrderFunctionalityConfiguration(ExchangeObject exchangeObject) : base(exchangeObject)
		{
		}

		/// <summary>
		/// Gets the <see cref="IObjectModel"/> order definition.
		/// </summary>
		public IObjectModel OrderDefinition => (IObjectModel)this["Definition"].Value;
	}
}
