/*
 * Wraps an exchange object of model type ORDERCOM_PREP_ONTV as an object model that exposes its
 * description and offers it as lookup text.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Represents a prepared recipient
    /// </summary>
    [Model("ORDERCOM_PREP_ONTV")]
    internal class PreparedRecipient : ObjectModel, IPreparedRecipient, ILookupDisplayValueProvider
    {
        public string Description => this["Description"].Value as string;

        /// <summary>
        /// Falls back to an empty string when Description is not a string, so the lookup text is
        /// never null.
        /// </summary>
        public string LookupDisplayValue => Description ?? string.Empty;

        public PreparedRecipient(ExchangeObject dataSource) : base(dataSource)
        {
        }

    }
}
