using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Allows null as the value of an object or collection parameter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class AllowNullAttribute : Attribute
    {
    }
}
