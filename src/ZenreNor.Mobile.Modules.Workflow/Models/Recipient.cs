/*
 * Wraps a recipient exchange object, reading its name from the Naam field and offering it for
 * lookups.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Represents a recipient
    /// </summary>
    internal class Recipient : ObjectModel, IRecipient, ILookupDisplayValueProvider
    {
        public string Name => this["Naam"].Value as string;

        /// <summary>
        /// Returns an empty string instead of null when the Naam field holds no string.
        /// </summary>
        public string LookupDisplayValue => Name ?? string.Empty;

        public Recipient(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
