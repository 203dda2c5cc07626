using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Defines that the parameter with this attribute has to have the active version of the object passed in order to function.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public class UseActiveVersionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UseActiveVersionAttribute"/> class.
        /// </summary>
        public UseActiveVersionAttribute()
        {
        }
    }
}
