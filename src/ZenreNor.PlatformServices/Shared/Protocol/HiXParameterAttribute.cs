namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;

    /// <summary>
    /// Marks an argument as a patient-Id and lets Hi-X set the patient context
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class HiXParameterAttribute : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public HiXParameterAttribute()
        {
            // Without arguments the marked parameter must not be null.
            AllowNull = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="allowNull">if set to <c>true</c> [allow null].</param>
        public HiXParameterAttribute(bool allowNull)
        {
            // Passing true lets the marked parameter arrive as null.
            AllowNull = allowNull;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the specified parameter can be null.
        /// </summary>
        /// <value>
        /// <c>true</c> if null; otherwise, <c>false</c>.
        /// </value>
        public bool AllowNull { get; set; }
    }
}
