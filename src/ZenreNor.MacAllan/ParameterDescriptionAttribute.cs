using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Gives an action parameter a culture-specific description.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class ParameterDescriptionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterDescriptionAttribute"/> class.
        /// </summary>
        /// <param name="keyID">The resource key of the description.</param>
        public ParameterDescriptionAttribute(string keyID)
        {
            ResourceKey = keyID;
        }

        /// <summary>
        /// Gets the description, looked up on every read.
        /// </summary>
        public string Description => MacAllanResources.FindResource(ResourceKey);

        /// <summary>
        /// Gets the resource key of the description.
        /// </summary>
        public string ResourceKey { get; }
    }
}
