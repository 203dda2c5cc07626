/*
 * A titled group of extended parameter values; IEditableMeasurement exposes a sequence of these as
 * its parameter templates.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IMeasurementParameterTemplate : IObjectModel
    {
        string Title { get; }

        IEnumerable<IParameterValueExtended> ParameterValuesExtended { get; }
    }
}
