/*
 * A measurement template that can be enumerated over its parameters and also exposes them as
 * Parameters. It carries an id, a description and a type id.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IMeasurementTemplate : IObjectModel, IEnumerable<IParameter>
    {
        string TemplateId { get; }
        string Description { get; }
        string TypeId { get; }
        IEnumerable<IParameter> Parameters { get; }
    }
}
