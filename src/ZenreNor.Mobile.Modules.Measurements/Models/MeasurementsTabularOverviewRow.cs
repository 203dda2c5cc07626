/*
 * A row of a tabular overview with a name, a unit and three value cells, each starting as an empty
 * cell rather than null.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using Publics.Models;

    public class MeasurementsTabularOverviewRow : IMeasurementsTabularOverviewRow
    {
        public string Name { get; set; }

        public string Unit { get; set; }

        public IMeasurementsTabularOverviewCell FirstValue { get; set; } = new MeasurementsTabularOverviewCell();

        public IMeasurementsTabularOverviewCell SecondValue { get; set; } = new MeasurementsTabularOverviewCell();

        public IMeasurementsTabularOverviewCell ThirdValue { get; set; } = new MeasurementsTabularOverviewCell();

        /// <summary>
        /// The row is hidden only when all three cells count as empty; texts null, "-" and "" give
        /// false, while a single "3.5" makes it visible.
        /// </summary>
        public bool Visible => !( IsEmpty( FirstValue?.Text ) && IsEmpty( SecondValue?.Text ) && IsEmpty( ThirdValue?.Text ) );

        private bool IsEmpty( string str )
        {
            // A lone dash counts as empty just like null or "".
            return string.IsNullOrEmpty( str ) || str == "-";
        }
    }
}
