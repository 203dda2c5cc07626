using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Names the module that a controller, or every controller of an assembly, belongs to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class ModuleIdAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleIdAttribute"/> class.
        /// </summary>
        /// <param name="id">The id of the module.</param>
        public ModuleIdAttribute(string id)
        {
            Id = id;
        }

        /// <summary>
        /// Gets the id of the module.
        /// </summary>
        public string Id { get; }
    }
}
