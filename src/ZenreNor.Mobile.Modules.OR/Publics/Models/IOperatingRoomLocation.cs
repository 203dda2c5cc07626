using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.OR.Publics.Models
{
    /// <summary>
    /// An operating room.
    /// </summary>
    public interface IOperatingRoomLocation : IObjectModel
    {
        /// <summary>
        /// The id of the operating room.
        /// </summary>
        string LocationId { get; }
    }
}
