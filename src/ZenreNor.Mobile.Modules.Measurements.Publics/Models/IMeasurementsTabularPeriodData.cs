using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// The period that the measurements of the tabular data cover.
    /// </summary>
    public interface IMeasurementsTabularPeriodData : IObjectModel
    {
    }
}
