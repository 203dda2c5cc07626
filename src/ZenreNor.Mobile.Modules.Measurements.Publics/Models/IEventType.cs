/*
 * An event type identified by a code, with a readable description.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IEventType : IObjectModel
    {
        string Code { get; }
        string Description { get; }
    }
}
