namespace ZenreNor.Mobile.Core.Authentication
{
    /// <summary>
    /// Message that is sent when the authentication flow is complete
    /// </summary>
    internal sealed class AuthenticationCompleteMessage : IMessage
    {
    }
}
