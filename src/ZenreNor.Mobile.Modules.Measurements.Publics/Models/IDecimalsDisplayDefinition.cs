/*
 * Holds two long settings, one for volume in and one for volume out.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IDecimalsDisplayDefinition : IObjectModel
    {
        long VolumeIn { get; }

        long VolumeOut { get; }
    }
}
