/*
 * A titled section whose enumeration yields its table rows.
 */
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IMeasurementsTabularOverviewSection : IEnumerable<IMeasurementsTabularOverviewRow>
    {
        string Title { get; }
    }
}
