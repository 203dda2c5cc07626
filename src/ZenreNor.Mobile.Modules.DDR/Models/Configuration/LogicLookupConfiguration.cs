using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Shared.Protocol;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Provides a configuration for a logic lookup.
	/// </summary>
	[UsedImplicitly]
	[Model("VRLIJST_LDLCONF")]
	public class LogicLookupConfiguration : BaseConfiguration, ILogicLookupConfiguration, ILookupFieldsConfiguration
	{
		/// <inheritdoc />
		public string DisplayFields => (string) this["DisplayFields"].Value;

		/// <inheritdoc />
		public LogicLookupConfiguration(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
