using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Represents the configuration for an integrated answer set.
	/// </summary>
	[Model("VRLIJST_IASCONF")]
	internal class IntegratedAnswerSetConfiguration : BaseConfiguration, IIntegratedAnswerSetConfiguration
	{
		/// <summary>
		/// Creates an instance of <see cref="IntegratedAnswerSetConfiguration"/>.
		/// </summary>
		/// <param name="exchangeObject">The <see cref="ExchangeObject"/> which represents this item.</param>
		public IntegratedAnswerSetConfiguration(ExchangeObject exchangeObject) : base(exchangeObject)
		{
		}

		/// <summary>
		/// Gets a value indicating if the integrated answer set always needs to be saved directly.
		/// </summary>
		public bool ForceDirectSaving => this["ForceDirectSaving"]?.Value as bool? ?? false;

		/// <summary>
		/// Gets a value indicating if the integrated answer set is represented as a list.
		/// </summary>
		public bool ShowAsList => this["ShowAsList"]?.Value as bool? ?? false;
	}
}
