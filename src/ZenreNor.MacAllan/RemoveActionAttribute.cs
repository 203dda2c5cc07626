using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Defines an action method as a remove formal action.
    /// <para>
    /// This type of action is used in BrowserAction and TreeAction design targets.
    /// </para>
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class RemoveActionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveActionAttribute"/> class.
        /// </summary>
        public RemoveActionAttribute()
        { }
    }
}
