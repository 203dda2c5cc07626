using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models
{
    /// <summary>
    /// The status of an emergency room registration; the overview groups registrations by it.
    /// </summary>
    public interface IStatus : IObjectModel
    {
    }
}
