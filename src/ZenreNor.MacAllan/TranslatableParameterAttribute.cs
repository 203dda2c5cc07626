using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Defines a parameter as translatable.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
    public sealed class TranslatableParameterAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TranslatableParameterAttribute"/> class.
        /// </summary>
        public TranslatableParameterAttribute()
        { }
    }
}
