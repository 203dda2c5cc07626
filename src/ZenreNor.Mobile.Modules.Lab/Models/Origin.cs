using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    /// <inheritdoc />
    internal sealed class Origin : ObjectModel, IOrigin
    {
        /// <inheritdoc />
        public Origin(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public string Code => this["Herkomstcode"].Value as string;

        /// <inheritdoc />
        public string Description => this["Omschrijving"].Value as string;
    }

}
