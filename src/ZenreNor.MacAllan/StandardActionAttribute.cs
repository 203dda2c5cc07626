using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Defines an action method as a standard formal action.
    /// <para>
    /// This type of action is used in BrowserAction and TreeAction design targets.
    /// </para>
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class StandardActionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StandardActionAttribute"/> class.
        /// </summary>
        public StandardActionAttribute()
        { }
    }
}
