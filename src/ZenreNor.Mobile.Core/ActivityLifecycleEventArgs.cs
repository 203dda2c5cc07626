/*
 * Event data naming a lifecycle stage as a string given at construction.
 */
using System;

namespace ZenreNor.Mobile.Core
{
    public class ActivityLifecycleEventArgs : EventArgs
    {
        public ActivityLifecycleEventArgs(string lifecycleName)
        {
            this.LifecycleName = lifecycleName;
        }

        public string LifecycleName { get; }
    }
}
