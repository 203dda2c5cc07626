/*
 * Registers a fluid administration type exchange object as a model that adds nothing beyond its
 * constructor, so everything it exposes comes from ObjectModel.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    [Model("METINGEN_TYPFBIN")]
    class FluidAdministrationType : ObjectModel, IFluidAdministrationType
    {
        public FluidAdministrationType(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
