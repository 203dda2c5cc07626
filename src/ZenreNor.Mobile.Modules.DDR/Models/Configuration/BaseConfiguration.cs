using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Provides a base configuration for a question or step.
	/// </summary>
	public class BaseConfiguration : ObjectModel, IBaseConfiguration
	{
		/// <summary>
		/// Creates an instance of <see cref="BaseConfiguration"/>.
		/// </summary>
		/// <param name="dataSource">The <see cref="ExchangeObject"/> for this model.</param>
		public BaseConfiguration(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
