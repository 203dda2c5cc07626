namespace ZenreNor.Mobile.Core.Authentication.Messages
{
    using ZenreNor.Mobile.Core.Services.Interface;

    /// <summary>
    /// Message indicating the result of the BioPin authentication method, when resumed while the BioPin was turned of.
    /// </summary>
    public sealed class BioPinAuthenticationResumedMessage : IMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BioPinAuthenticationResumedMessage"/> class
        /// while resuming was rejected.
        /// </summary>
        public BioPinAuthenticationResumedMessage()
        {
        }
    }
}
