using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Represents the configuration for an order question.
	/// </summary>
	/// <inheritdoc cref="IBaseConfiguration"/>
	[Model("VRLIJST_ORDERCONF")]
	public class OrderConfiguration : BaseConfiguration, IOrderConfiguration
	{
		/// <inheritdoc />
		public OrderConfiguration(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <inheritdoc />
		public ISimpleDefinitionGroup? OrderGroup => (ISimpleDefinitionGroup?) this["OrderGroup"].Value;
	}
}
