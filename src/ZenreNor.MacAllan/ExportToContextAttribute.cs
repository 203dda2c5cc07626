using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Publishes the value of a property to the context, where actions find their parameter values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class ExportToContextAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the class id under which the value is published; when empty, the class id
        /// of the value itself is used.
        /// </summary>
        public string ClassId { get; set; }

        /// <summary>
        /// Gets or sets the category under which the value is published.
        /// </summary>
        public ExportToContextCategory ExportToContextCategory { get; set; }
    }
}
