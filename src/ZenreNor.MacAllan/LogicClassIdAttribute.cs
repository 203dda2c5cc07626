using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Names the logic class whose objects a controller handles.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class LogicClassIdAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogicClassIdAttribute"/> class.
        /// </summary>
        /// <param name="classId">The class id of the logic class.</param>
        public LogicClassIdAttribute(string classId)
        {
            ClassId = classId;
        }

        /// <summary>
        /// Gets the class id of the logic class.
        /// </summary>
        public string ClassId { get; }
    }
}
