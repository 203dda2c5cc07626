/*
 * A set of measured values that were all taken at one measurement date and time.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IHASMeasurements : IObjectModel
    {
        DateTime MeasurementDateTime { get; }

        IEnumerable<IHASMeasurementValue> MeasurementValues { get; }
    }
}
