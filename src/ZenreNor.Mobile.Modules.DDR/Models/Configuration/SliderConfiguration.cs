using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Represents a configuration for a slider problem.
	/// </summary>
	[Model("VRLIJST_SLICONF")]
	public class SliderConfiguration : BaseConfiguration, ISliderConfiguration
	{
		/// <inheritdoc />
		public SliderConfiguration(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <inheritdoc />
		public double StartValue => Convert.ToDouble((int) this["StartValue"].Value);

		/// <inheritdoc />
		public double EndValue => Convert.ToDouble((int) this["EndValue"].Value);

		/// <inheritdoc />
		public string? CustomStartLabel => (string?) this["CustomStartLabel"].Value;

		/// <inheritdoc />
		public string? CustomEndLabel => (string?) this["CustomEndLabel"].Value;

		/// <inheritdoc />
		public double DefaultValue => Convert.ToDouble((int) this["DefaultValue"].Value);

		/// <inheritdoc />
		public int IncrementValue => this["TickFrequency"]?.Value as int? ?? 1;
	}
}
