/*
 * One table row: a name and unit with three value cells, which match the three date columns of the
 * header row, and a visibility flag.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IMeasurementsTabularOverviewRow
    {
        string Name { get; }
        string Unit { get; }

        IMeasurementsTabularOverviewCell FirstValue { get; }
        IMeasurementsTabularOverviewCell SecondValue { get; }
        IMeasurementsTabularOverviewCell ThirdValue { get; }

        bool Visible { get; }
    }
}
