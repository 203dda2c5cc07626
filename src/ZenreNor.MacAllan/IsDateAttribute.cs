using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Limits a DateTime parameter to its date part.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class IsDateAttribute : Attribute
    {
    }
}
