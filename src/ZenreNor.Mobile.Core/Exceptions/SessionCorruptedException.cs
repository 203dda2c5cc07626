using System;
using ZenreNor.Mobile.Core.Data.Cache;

namespace ZenreNor.Mobile.Core.Exceptions
{
    /// <summary>
    /// An exception that gets thrown when the session of a context is corrupted and unable to be de-serialized.
    /// </summary>
    internal class SessionCorruptedException : Exception
    {
        /// <summary>
        /// The corrupted session.
        /// </summary>
        public Session Session { get; }
        
        /// <summary>
        /// The session that could not be deserialized is kept so that a handler can inspect it.
        /// </summary>
        public SessionCorruptedException(Session session, string message, Exception innerException) : base(message, innerException)
        {
            Session = session;
        }
    }
}
