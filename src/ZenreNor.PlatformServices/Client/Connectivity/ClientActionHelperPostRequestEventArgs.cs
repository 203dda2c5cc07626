/*
 * Records an action's name, client correlation id and execution time; all three are set in the
 * constructor and can't be changed from outside.
 */
using System;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public sealed class ClientActionHelperPostRequestEventArgs
    {
        /// <summary>
        /// Nothing is validated: a null action or a negative TimeSpan is stored as given.
        /// </summary>
        public ClientActionHelperPostRequestEventArgs(string action, Guid clientCorrelatonId, TimeSpan executionTime)
        {
            Action = action;
            ClientCorrelationId = clientCorrelatonId;
            ExecutionTime = executionTime;
        }

        public string Action { get; private set; }

        public Guid ClientCorrelationId { get; private set; }

        public TimeSpan ExecutionTime { get; private set; }
    }
}
