/*
 * Source data for a tabular view: a measurement template, a combined template, the measurements
 * taken, and period information.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IMeasurementsTabularData : IObjectModel
    {
        IMeasurementTemplate MeasurementTemplate { get; }

        IMeasurementCombinedTemplate MeasurementCombinedTemplate { get; }

        IEnumerable<IHASMeasurements> Measurements { get; }

        IMeasurementsTabularPeriodData PeriodInformation { get; }
    }
}
