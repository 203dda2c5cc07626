using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.Models
{
    /// <summary>
    /// Model of a ward (OPNAME_AFDELING).
    /// </summary>
    public class WardObject : ObjectModel, IWard
    {
        /// <summary>
        /// Gets the code of the ward.
        /// </summary>
        public string Code => this["Code"]?.Value as string;

        /// <summary>
        /// Initializes a new instance of the <see cref="WardObject"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        public WardObject(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
