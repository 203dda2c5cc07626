using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// A measurement of an ECG.
    /// </summary>
    public interface IPacsEcgMeasurement : IObjectModel
    {
        /// <summary>
        /// The code of the measurement.
        /// </summary>
        string Code { get; set; }
    }
}
