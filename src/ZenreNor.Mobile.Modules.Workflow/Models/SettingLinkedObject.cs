/*
 * Wraps an exchange object that carries a ready-made lookup text in its LookupDisplayValue field
 * and exposes that text for lookups.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Object with Setting reference
    /// </summary>
    internal class SettingLinkedObject : ObjectModel, ISettingLinkedObject, ILookupDisplayValueProvider
    {
        public SettingLinkedObject(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Passes the stored text through unchanged, with an empty string when it is null or not a
        /// string.
        /// </summary>
        public string LookupDisplayValue => this["LookupDisplayValue"].Value as string ?? string.Empty;
    }
}
