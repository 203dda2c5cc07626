namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Publics.Models;

    /// <summary>
    /// Overzicht van een lijst met measurements die in een tabulaire weergave getoond moeten worden
    /// </summary>
    public class MeasurementsOverviewTabularData : IMeasurementsOverviewTabularData
    {
        /// <summary>
        /// Assigned in the constructor and never replaced, so Add and enumeration always have a
        /// list.
        /// </summary>
        private List<IMeasurementsTabularOverviewSection> _sections;

        /// <inheritdoc />
        public IColumnHeaderRowDefinition ColumnHeaderRowDefinition { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public MeasurementsOverviewTabularData()
        {
            _sections = new List<IMeasurementsTabularOverviewSection>();
        }

        /// <summary>
        /// Voegt een sectie toe
        /// </summary>
        /// <param name="section">Een <see cref="IMeasurementsTabularOverviewSection" /></param>
        public void Add(IMeasurementsTabularOverviewSection section)
        {
            // Empty sections are accepted here; they are filtered out when enumerating.
            _sections.Add(section);
        }

        /// <summary>
        /// De definitie van de titel
        /// </summary>
        public string ViewTitle { get; set; }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns> A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection. </returns>
        public IEnumerator<IMeasurementsTabularOverviewSection> GetEnumerator()
        {
            // Sections without items are skipped, so only sections with at least one entry are
            // shown; Any runs again on every enumeration.
            return _sections.Where(section => section.Any()).GetEnumerator();
        }

        /// <inheritdoc />
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator uses the same filter.
            return GetEnumerator();
        }
    }
}
