/*
 * A titled section of a tabular overview that keeps rows in insertion order and, when enumerated,
 * yields only rows whose Visible is true.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Publics.Models;

    public class MeasurementsTabularOverviewSection : IMeasurementsTabularOverviewSection
    {
        public string Title { get; set; }

        private readonly List<IMeasurementsTabularOverviewRow> _rows;

        public MeasurementsTabularOverviewSection()
        {
            _rows = new List<IMeasurementsTabularOverviewRow>();
        }

        public void Add( IMeasurementsTabularOverviewRow row )
        {
            _rows.Add( row );
        }

        public IEnumerator<IMeasurementsTabularOverviewRow> GetEnumerator()
        {
            // Visibility is filtered lazily on each enumeration, so a row added while empty
            // appears once one of its cells gets text; Add itself keeps every row.
            return _rows.Where( row => row.Visible ).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
