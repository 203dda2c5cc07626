namespace ZenreNor.Mobile.Core.XF.Application
{
    /// <summary>
    /// Deze bericht wordt verzonden bij het afsluiten van de applicatie.
    /// </summary>
    public class AppStoppingMessage : IMessage
    {
    }
}
