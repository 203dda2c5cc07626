using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// Represents an event template.
    /// </summary>
    public interface IEventTemplate : IObjectModel
    {
        /// <summary>
        /// Defines whether or not the requesting physician data should be hidden in favor of the executing physician.
        /// </summary>
        bool HideRequestingPhysician { get; }

        /// <summary>
        /// Defines whether or not the executing physician data should be hidden.
        /// </summary>
        bool HideExecutingPhysician { get; }
    }
}
