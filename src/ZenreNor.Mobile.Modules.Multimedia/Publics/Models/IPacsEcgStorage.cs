using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// The ECG of a multimedia document with its measurements.
    /// </summary>
    public interface IPacsEcgStorage : IObjectModel
    {
    }
}
