/*
 * Reads each property from the underlying exchange object by its own name through the base
 * indexer. The reads use as-casts, so a missing entry, or one of another type, yields null rather
 * than throwing.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models.TabularMeasurements;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models.TabularMeasurements
{
    /// <inheritdoc cref="ITabularMeasurementsValue"/>
    [Model("METINGEN_METTABVAL")]
    internal class TabularMeasurementsValue : ObjectModel, ITabularMeasurementsValue
    {
        /// <summary>
        /// The data source goes straight to the base ObjectModel, which supplies the indexer that
        /// these properties read.
        /// </summary>
        public TabularMeasurementsValue(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public IParameter TemplateParameter => this[nameof(TemplateParameter)]?.Value as IParameter;

        /// <inheritdoc />
        public string TabularText => this[nameof(TabularText)]?.Value as string;

        /// <inheritdoc />
        public IObjectModel ObjectToEdit => this[nameof(ObjectToEdit)]?.Value as IObjectModel;
    }
}
