using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.Models
{
    /// <inheritdoc cref="IRadiologyProcedure"/>
    internal class RadiologyProcedure : ObjectModel, IRadiologyProcedure
    {
        /// <inheritdoc/>
        public RadiologyProcedure(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
