using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models
{
    /// <summary>
    /// A practitioner who treats the patient of an emergency room registration together with others.
    /// </summary>
    public interface IFellowPractitioner : IObjectModel
    {
        /// <summary>
        /// The physician; null when the registration does not hold one.
        /// </summary>
        IPhysician Physician { get; }
    }
}
