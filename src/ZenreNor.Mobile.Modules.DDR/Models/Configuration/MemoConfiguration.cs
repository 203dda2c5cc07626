using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Represents the configuration for the memo question.
	/// </summary>
	internal class MemoConfiguration : BaseConfiguration, IMemoConfiguration
	{
		/// <inheritdoc />
		public MemoConfiguration(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
