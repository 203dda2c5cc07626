using System;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// defines the view menu type for a <see cref="Type"/>
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class OverviewTypeAttribute : Attribute
    {
        /// <summary>
        /// defines the view menu type for a <see cref="Type"/>
        /// </summary>
        /// <param name="type">the type of view menu for the Type</param>
        public OverviewTypeAttribute(OverviewType type)
        {
            // AttributeUsage limits this attribute to methods, once per method, since
            // AllowMultiple defaults to false; the value is stored unchecked.
            this.Type = type;
        }

        /// <summary>
        /// Gets the view menu type.
        /// </summary>
        public OverviewType Type { get; }
    }
}
