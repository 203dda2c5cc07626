using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.Models
{
    /// <summary>
    /// Model of an organisational unit (OPNAME_EENHEID).
    /// </summary>
    public class OrganisationalUnit : ObjectModel, IOrganisationalUnit
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrganisationalUnit"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        public OrganisationalUnit(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
