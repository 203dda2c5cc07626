using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// An active line of an inserted material of the measurement session.
    /// </summary>
    public interface ISessionInsertedLine : IObjectModel
    {
    }
}
