using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// A measurement template usually contains a set of parameters. A measurement combined template is a collection of templates for which the UI template may be togglable or combined
    /// </summary>
    public interface IMeasurementCombinedTemplate : IObjectModel, IEnumerable<IMeasurementTemplate>
    {
        /// <summary>
        /// Enumerating the combined template yields its templates;
        /// MeasurementTemplateContentObjects also carries their sort order.
        /// </summary>
        string Description { get; }

        string TypeId { get; }

        IEnumerable<IMeasurementCombinedTemplateContent> MeasurementTemplateContentObjects { get; }
    }
}
