/*
 * Places one measurement template inside a combined template, with a sort order held as text.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IMeasurementCombinedTemplateContent : IObjectModel
    {
        string SortOrder { get; }

        IMeasurementTemplate MeasurementTemplateObject { get; }
    }
}
