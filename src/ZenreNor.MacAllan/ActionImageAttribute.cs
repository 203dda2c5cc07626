using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Associates an image with an action at design time
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Method,
        AllowMultiple = false,
        Inherited = true)]
    public sealed class ActionImageAttribute : Attribute
    {
        public ActionImageAttribute(string id)
        {
            // The Guid constructor throws FormatException for text that is not a valid Guid, and
            // this happens when the attribute is read.
            Id = new Guid(id);
        }

        public ActionImageAttribute(Guid id)
        {
            Id = id;
        }

        /// <summary>
        /// The Id
        /// </summary>
        public Guid Id { get; set; }
    }
}
