/*
 * Wraps an exchange object describing a sampling moment and exposes its code and description
 * fields as strings.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    internal class ExtractMoment : ObjectModel, IExtractMoment
    {
        public ExtractMoment(ExchangeObject dataSource)
            : base(dataSource)
        { }

        /// <summary>
        /// The "as" cast yields null rather than throwing when the stored value is not a string.
        /// </summary>
        public string Code => this["Prikrondecode"].Value as string;

        public string Description => this["Omschrijving"].Value as string;
    }
}
