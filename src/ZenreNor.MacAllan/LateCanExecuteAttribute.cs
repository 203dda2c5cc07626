using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Puts off the can-execute check of an action until it is executed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class LateCanExecuteAttribute : Attribute
    {
    }
}
