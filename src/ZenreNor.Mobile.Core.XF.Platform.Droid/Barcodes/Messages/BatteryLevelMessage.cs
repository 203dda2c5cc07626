/*
 * Carries a battery level, kept as text, through the messaging service to subscribed devices,
 * which store it in BatteryLevel.
 */
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes.Messages;

internal class BatteryLevelMessage : IMessage
{
    public string BatteryLevel { get; }

    public BatteryLevelMessage(string batteryLevel)
    {
        BatteryLevel = batteryLevel;
    }
}
