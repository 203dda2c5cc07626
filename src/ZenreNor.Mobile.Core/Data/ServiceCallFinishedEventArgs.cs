/*
 * Carries a finished call's task status and, when it faulted, its error; ServiceCaller passes the
 * inner exception when there is one.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data
{
    public sealed class ServiceCallFinishedEventArgs
    {
        public TaskStatus Status { get; }

        public Exception Error { get; }

        public ServiceCallFinishedEventArgs(TaskStatus status, Exception error = null)
        {
            Status = status;
            Error = error;
        }
    }
}
