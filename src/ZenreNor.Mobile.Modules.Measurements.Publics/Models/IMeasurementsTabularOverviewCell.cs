/*
 * One table cell: its shown text and the object model edited from it.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IMeasurementsTabularOverviewCell
    {
        string Text { get; set; }
        IObjectModel ObjectToEdit { get; set; }
    }
}
