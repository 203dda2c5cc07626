namespace ZenreNor.Mobile.Modules.Measurements.Models
{
	using Core.Data;
	using PlatformServices.Shared.Protocol;
	using Publics.Models;

    /// <inheritdoc />
	public class HASMeasurementValue : ObjectModel, IHASMeasurementValue
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataSource">Data source van de HAS Meting</param>
	    public HASMeasurementValue(ExchangeObject dataSource) : base(dataSource)
	    {
	    }

	    /// <inheritdoc />
	    public string Unit => this["Eenheid"]?.Value as string;

        /// <inheritdoc />
        public string Code => this["Code"]?.Value as string;

        /// <inheritdoc />
        public string Value => this["ValueAsText"]?.Value as string;
    }
}
