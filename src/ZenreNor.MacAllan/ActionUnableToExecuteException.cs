using System;
using System.Runtime.Serialization;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// The exception that is thrown when an action was asked to run but may not.
    /// </summary>
    [Serializable]
    public sealed class ActionUnableToExecuteException : ActionException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActionUnableToExecuteException"/> class.
        /// </summary>
        /// <param name="uri">The uri of the action.</param>
        /// <param name="message">Why the action may not run.</param>
        /// <param name="inner">The exception that caused this one, if any.</param>
        /// <param name="creatorInfo">Information about the creator of the action link.</param>
        public ActionUnableToExecuteException(string uri, string message, Exception inner, string creatorInfo) : base(uri, message, inner, creatorInfo)
        {
        }

        private ActionUnableToExecuteException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
