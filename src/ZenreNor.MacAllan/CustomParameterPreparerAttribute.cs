using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Gives an action parameter its own preparer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class CustomParameterPreparerAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomParameterPreparerAttribute"/> class.
        /// </summary>
        /// <param name="customParameterPreparerType">The type of the preparer, a <see cref="ActionParameterPreparer"/> with a parameterless constructor.</param>
        public CustomParameterPreparerAttribute(Type customParameterPreparerType)
        {
            CustomParameterPreparerType = customParameterPreparerType;
        }

        /// <summary>
        /// Gets the type of the preparer.
        /// </summary>
        public Type CustomParameterPreparerType { get; }
    }
}
