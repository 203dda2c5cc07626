/*
 * Attribute that stores a resource key on an assembly, class or method; Folder resolves that key
 * through the resource lookup each time it is read.
 */
using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Associates a folder with an action at design time
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Method,
        AllowMultiple = false,
        Inherited = true)]
    public sealed class ActionFolderAttribute : Attribute
    {
        public ActionFolderAttribute(string resourceKey)
        {
            ResourceKey = resourceKey;
        }

        public string Folder => MacAllanResources.FindResource(ResourceKey);

        public string ResourceKey { get; }
    }
}
