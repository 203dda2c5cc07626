using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Associates a description with an action at design time
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Method,
        AllowMultiple = false,
        Inherited = true)]
    public sealed class ActionDescriptionAttribute : Attribute
    {
        public ActionDescriptionAttribute(string resourceKey)
        {
            ResourceKey = resourceKey;
        }

        /// <summary>
        /// Looked up again on every read, so the text follows the current resources.
        /// </summary>
        public string Text => MacAllanResources.FindResource(ResourceKey);

        public string ResourceKey { get; }
    }
}
