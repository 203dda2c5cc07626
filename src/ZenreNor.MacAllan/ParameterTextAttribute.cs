using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Gives an action parameter a culture-specific text.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class ParameterTextAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterTextAttribute"/> class.
        /// </summary>
        /// <param name="keyID">The resource key of the text.</param>
        public ParameterTextAttribute(string keyID)
        {
            ResourceKey = keyID;
        }

        /// <summary>
        /// Gets the text, looked up on every read.
        /// </summary>
        public string Text => MacAllanResources.FindResource(ResourceKey);

        /// <summary>
        /// Gets the resource key of the text.
        /// </summary>
        public string ResourceKey { get; }
    }
}
