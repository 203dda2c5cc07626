/*
 * An empty message type with no data, so receivers can only react to its type.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Messages
{
    public sealed class MeasurementAddedMessage : IMessage
    {
    }
}
