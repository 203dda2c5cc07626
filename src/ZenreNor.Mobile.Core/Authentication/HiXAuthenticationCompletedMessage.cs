/*
 * Message that carries a HiXCredentials instance, set once in the constructor and read-only for
 * receivers.
 */
namespace ZenreNor.Mobile.Core.Authentication
{
    internal sealed class HiXAuthenticationCompletedMessage : IMessage
    {
        internal HiXCredentials HiXCredentials { get; }

        internal HiXAuthenticationCompletedMessage(HiXCredentials hixCredentials)
        {
            HiXCredentials = hixCredentials;
        }
    }
}
