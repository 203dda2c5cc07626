using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Gives an action its own preparer for all its parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class CustomActionPreparerAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomActionPreparerAttribute"/> class.
        /// </summary>
        /// <param name="customParameterPreparerType">The type of the preparer, a <see cref="ActionPreparer"/> with a parameterless constructor.</param>
        public CustomActionPreparerAttribute(Type customParameterPreparerType)
        {
            CustomParameterPreparerType = customParameterPreparerType;
        }

        /// <summary>
        /// Gets the type of the preparer.
        /// </summary>
        public Type CustomParameterPreparerType { get; }
    }
}
