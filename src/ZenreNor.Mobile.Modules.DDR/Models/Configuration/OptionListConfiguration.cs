using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Represents the configuration for a choice list.
	/// </summary>
	[Model("VRLIJST_RADIOCONF")]
	[Model("VRLIJST_CHECKCONF")]
	internal class OptionListConfiguration : BaseConfiguration, IOptionListConfiguration
	{
		/// <summary>
		/// Creates an instance of <see cref="OptionListConfiguration"/>.
		/// </summary>
		/// <inheritdoc />
		public OptionListConfiguration(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Gets a value indicating if the choice list should support free text options.
		/// </summary>
		public bool FreeTextOption => (bool) this["FreeTextOption"].Value;
	}
}
