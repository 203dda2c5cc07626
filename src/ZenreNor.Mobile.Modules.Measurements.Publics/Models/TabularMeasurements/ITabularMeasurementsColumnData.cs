/*
 * One column of tabular measurements: the values taken at a single measurement date and time.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models.TabularMeasurements
{
    public interface ITabularMeasurementsColumnData : IObjectModel
    {
        DateTime MeasurementDateTime { get; }

        IEnumerable<ITabularMeasurementsValue> Values { get; }
    }
}
