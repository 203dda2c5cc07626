/*
 * Holds one cell of a tabular overview row: its display text and the model object linked to it for
 * editing.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using Core.Data;

    using Publics.Models;

    internal class MeasurementsTabularOverviewCell : IMeasurementsTabularOverviewCell
    {
        public string Text { get; set; }

        public IObjectModel ObjectToEdit { get; set; }
    }
}
