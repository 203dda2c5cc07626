using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.Models
{
    /// <inheritdoc cref="IRadiologyRequestDefinition"/>
    internal class RadiologyRequestDefinition : ObjectModel, IRadiologyRequestDefinition
    {
        /// <inheritdoc/>
        public RadiologyRequestDefinition(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
