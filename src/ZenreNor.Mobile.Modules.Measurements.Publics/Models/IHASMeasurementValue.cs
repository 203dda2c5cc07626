/*
 * One measured value held as text, with its code and unit.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IHASMeasurementValue : IObjectModel
    {
        string Unit { get; }

        string Code { get; }

        string Value { get; }
    }
}
