/*
 * Exposes a STAFF_CONTRACT exchange object as IContract, adding nothing to ObjectModel beyond
 * passing the data source to its base.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Models
{
    [Model("STAFF_CONTRACT")]
    public class Contract : ObjectModel, IContract
    {
        public Contract(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
