using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Defines that parameter should try and obtain its object by using the ApplicationContext.StreamingContext.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public class UseApplicationContextObjectRelationsAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UseApplicationContextObjectRelationsAttribute"/> class.
        /// </summary>
        public UseApplicationContextObjectRelationsAttribute()
        {
        }
    }
}
