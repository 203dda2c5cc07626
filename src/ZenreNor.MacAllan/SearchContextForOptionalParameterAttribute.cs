using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Defines the parameter search action to be set by looking in the context object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class SearchContextForOptionalParameterAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchContextForOptionalParameterAttribute"/> class.
        /// </summary>
        public SearchContextForOptionalParameterAttribute()
        { }
    }
}
