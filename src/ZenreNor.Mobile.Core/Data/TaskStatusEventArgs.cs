/*
 * Event arguments holding only a task status, set once in the constructor and read-only from
 * outside.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data
{
    public sealed class TaskStatusEventArgs : EventArgs
    {
        public TaskStatus Status { get; private set; }

        public TaskStatusEventArgs(TaskStatus status)
        {
            Status = status;
        }
    }
}
