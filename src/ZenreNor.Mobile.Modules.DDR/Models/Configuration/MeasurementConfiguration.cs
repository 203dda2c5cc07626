using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Represents the configuration for the measurement question.
	/// </summary>
	[Model("VRLIJST_PFMEASCONF")]//Legacy: Configures a TimelyMeasurementParameter question.
	[Model("VRLIJST_MEASCONF")] //Legacy: Configures a BackgroundEntryParameter question.
	public class MeasurementConfiguration : BaseConfiguration, IMeasurementConfiguration
	{
		/// <summary>
		/// Creates an instance of <see cref="MeasurementConfiguration"/>.
		/// </summary>
		/// <param name="dataSource">The <see cref="ExchangeObject"/> containing data about the <see cref="MeasurementConfiguration"/>.</param>
		public MeasurementConfiguration(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Gets the <see cref="IParameterObject"/> containing the parameter.
		/// </summary>
		public IParameterObject? ParameterObject => this["Parameter"]?.Value as IParameterObject;

		/// <summary>
		/// Gets the <see cref="IParameterOptionsObject"/> containing the parameteroptions.
		/// </summary>
		public IParameterOptionsObject? ParameterOptionsObject => this["ParameterOptionsObject"]?.Value as IParameterOptionsObject;
	}
}
