using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    /// <summary>
    /// ExchangeObject model representing a measurement decimalsDisplayDefinition.
    /// </summary>
    [Model("METINGEN_WRGVDECIMA")]
    internal class DecimalsDisplayDefinition : ObjectModel, IDecimalsDisplayDefinition
    {
        public DecimalsDisplayDefinition(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets VolumeIn from model.
        /// </summary>
        public long VolumeIn => (long)this["DecimalenVolumeIn"].Value;

        /// <summary>
        /// Gets VolumeOut from model.
        /// </summary>
        public long VolumeOut => (long)this["DecimalenVolumeUit"].Value;
    }
}
