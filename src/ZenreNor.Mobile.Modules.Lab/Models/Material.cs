using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    /// <inheritdoc />
    internal sealed class Material : ObjectModel, IMaterial
    {
        /// <inheritdoc />
        public Material(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public string Code => this["Materiaalcode"].Value as string;

        /// <inheritdoc />
        public string Description => this["Omschrijving"].Value as string;
    }

}
