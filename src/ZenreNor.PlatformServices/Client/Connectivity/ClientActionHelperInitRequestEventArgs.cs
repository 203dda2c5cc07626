/*
 * Holds only an action name, set once at construction with no null check.
 */
using System;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public sealed class ClientActionHelperInitRequestEventArgs
    {
        public ClientActionHelperInitRequestEventArgs(string action)
        {
            Action = action;
        }

        public string Action { get; private set; }
    }
}
