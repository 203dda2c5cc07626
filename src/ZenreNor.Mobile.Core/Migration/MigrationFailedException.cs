/*
 * Wraps a migration failure, keeping a message and the original exception as InnerException.
 */
using System;

namespace ZenreNor.Mobile.Core.Migration
{
    internal class MigrationFailedException : Exception
    {
        public MigrationFailedException(string failureMessage, Exception exception) : base(failureMessage, exception)
        {
        }
    }
}
