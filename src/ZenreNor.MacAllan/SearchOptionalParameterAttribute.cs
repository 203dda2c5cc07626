using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Defines the parameter as the optional, which means it's not searched for in the context object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public class SearchOptionalParameterAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchOptionalParameterAttribute"/> class.
        /// </summary>
        public SearchOptionalParameterAttribute()
        { }
    }
}
