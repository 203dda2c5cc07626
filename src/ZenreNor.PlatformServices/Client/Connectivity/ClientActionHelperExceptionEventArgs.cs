/*
 * Describes a failed action call with its exception, action name, correlation id and elapsed time,
 * all fixed at construction, plus a Handled flag that a receiver may set.
 */
using System;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public sealed class ClientActionHelperExceptionEventArgs
    {
        public ClientActionHelperExceptionEventArgs(Exception ex, string action, Guid clientCorrelatonId, TimeSpan executionTime)
        {
            // No argument is null-checked, so Exception and Action may be null.
            Exception = ex;
            Action = action;
            ClientCorrelationId = clientCorrelatonId;
            ExecutionTime = executionTime;
        }

        public Exception Exception { get; private set; }

        public string Action { get; private set; }

        public Guid ClientCorrelationId { get; private set; }

        /// <summary>
        /// Unlike the other members, this is publicly settable, so a receiver can report back
        /// through the same object.
        /// </summary>
        public bool Handled { get; set; }

        public TimeSpan ExecutionTime { get; private set; }
    }
}
