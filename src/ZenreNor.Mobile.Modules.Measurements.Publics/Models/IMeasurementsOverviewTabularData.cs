/*
 * Tabular overview data whose enumeration yields sections, under a view title with one header row
 * definition.
 */
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IMeasurementsOverviewTabularData : IEnumerable<IMeasurementsTabularOverviewSection>
    {
        IColumnHeaderRowDefinition ColumnHeaderRowDefinition { get; }

        string ViewTitle { get; }
    }
}
