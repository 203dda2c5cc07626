using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Authentication.Models
{
    /// <summary>
    /// Haselt information op over een <see cref="IContextFilterRole"/>.
    /// </summary>
    /// <remarks>
    /// Deze data kan opgehaald worden m.b.v. <see cref="GetMyContextFilterRolesServiceCallDefinition"/>.
    /// </remarks>
    /// <seealso cref="IContextFilterRole" />
    /// <seealso cref="ObjectModel" />
    public class ContextFilterRole: ObjectModel, IContextFilterRole
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContextFilterRole"/> class.
        /// </summary>
        /// <param name="dataSource">The <see cref="ObjectModel.DataSource"/>.</param>
        public ContextFilterRole(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
