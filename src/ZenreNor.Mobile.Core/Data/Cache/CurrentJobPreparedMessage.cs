namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Message which is send when the current job is prepared.
    /// </summary>
    internal sealed class CurrentJobPreparedMessage : IMessage
    {
        /// <summary>
        /// Carries no data; it only signals the event.
        /// </summary>
        public CurrentJobPreparedMessage()
        {
        }
    }
}
