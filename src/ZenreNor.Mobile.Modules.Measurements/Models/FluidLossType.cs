namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    /// <summary>
    /// Invoertype vochtverlies
    /// </summary>
    internal class FluidLossType : ObjectModel, IFluidLossType
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataSource">Data source van de parameterdefinitie.</param>
        public FluidLossType(ExchangeObject dataSource)
            : base(dataSource)
        {
        }
    }
}
