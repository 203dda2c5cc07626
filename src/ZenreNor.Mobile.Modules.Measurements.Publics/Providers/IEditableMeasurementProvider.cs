/*
 * Supplies an editable measurement, plus two settable flags for showing option lists as buttons
 * and for showing titles.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Publics.Providers
{
    using ZenreNor.Mobile.Modules.Measurements.Publics.Models;

    public interface IEditableMeasurementProvider
    {
        IEditableMeasurement EditableMeasurement { get; }
        bool ShowOptionListAsButtons { get; set; }
        bool ShowTitles { get; set; }
    }
}
