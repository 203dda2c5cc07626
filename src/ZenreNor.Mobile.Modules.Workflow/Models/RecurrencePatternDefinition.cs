/*
 * Wraps a recurrence pattern exchange object, exposing its description both as the field's display
 * text and as raw lookup text.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Represents a recurrence pattern definition
    /// </summary>
    internal class RecurrencePatternDefinition : ObjectModel, IRecurrencePatternDefinition, ILookupDisplayValueProvider
    {
        /// <summary>
        /// Reads DisplayValue, while LookupDisplayValue reads the raw Value of the same field, so
        /// the two can differ.
        /// </summary>
        public string Description => this["Description"].DisplayValue;

        /// <summary>
        /// A null or non-string raw value yields an empty string.
        /// </summary>
        public string LookupDisplayValue => this["Description"].Value as string ?? string.Empty;

        public RecurrencePatternDefinition(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
