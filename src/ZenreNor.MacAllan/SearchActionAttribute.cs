using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Defines a parameter as the search action uri.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class SearchActionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchActionAttribute"/> class.
        /// </summary>
        /// <param name="actionUri">The action URI of the search action or context property, prefixed with 'sct:'.</param>
        public SearchActionAttribute(string actionUri)
        {
            // The value is stored as given; the 'sct:' prefix is neither checked nor removed.
            ActionUri = actionUri;
        }

        /// <summary>
        /// Gets the action URI of the search action or context property, prefixed with 'sct:'.
        /// </summary>
        public string ActionUri { get; }
    }
}
