/*
 * Wraps an exchange object of model type ORDERCOM_PRIORITEIT, reading its description from the
 * Omschrijving field and offering it as lookup text.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Represents the priority
    /// </summary>
    [Model("ORDERCOM_PRIORITEIT")]
    internal class Priority : ObjectModel, IPriority, ILookupDisplayValueProvider
    {
        public string Description => this["Omschrijving"].Value as string;

        /// <summary>
        /// A null or non-string description gives an empty string, so lookups never receive null.
        /// </summary>
        public string LookupDisplayValue => Description ?? string.Empty;

        public Priority(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
