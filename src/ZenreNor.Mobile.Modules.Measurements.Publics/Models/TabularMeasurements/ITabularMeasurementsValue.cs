/*
 * One table value: its template parameter, the text shown and the object model edited from it.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models.TabularMeasurements
{
    public interface ITabularMeasurementsValue : IObjectModel
    {
        IParameter TemplateParameter { get; }

        string TabularText { get; }

        IObjectModel ObjectToEdit { get; }
    }
}
