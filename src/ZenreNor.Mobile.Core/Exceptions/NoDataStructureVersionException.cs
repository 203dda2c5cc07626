/*
 * Internal exception that carries only a message and adds no members beyond Exception.
 */
using System;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Exceptions
{
    /// <summary>
    /// Internal use only
    /// </summary>
    internal class NoDataStructureVersionException : Exception
    {
        public NoDataStructureVersionException(string message) : base(message)
        {
        }
    }
}
