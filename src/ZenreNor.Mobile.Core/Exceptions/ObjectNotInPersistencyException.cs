/*
 * Internal exception type carrying only a message, with no members beyond Exception.
 */
using System;

namespace ZenreNor.Mobile.Core.Exceptions
{
    /// <summary>
    /// Internal use only
    /// </summary>
    internal class ObjectNotInPersistencyException : Exception
    {
        public ObjectNotInPersistencyException(string message) : base(message)
        {
        }
    }
}
