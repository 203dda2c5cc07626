using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Marks an object parameter whose field defines the class id of another parameter of the action.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = true, Inherited = true)]
    public sealed class DefineOtherClassIdAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefineOtherClassIdAttribute"/> class.
        /// </summary>
        /// <param name="otherParameterName">The name of the parameter whose class id is defined.</param>
        /// <param name="fieldPath">The path of the field that holds the class id.</param>
        public DefineOtherClassIdAttribute(string otherParameterName, string fieldPath)
        {
            OtherParameterName = otherParameterName;
            FieldPath = fieldPath;
        }

        /// <summary>
        /// Gets the name of the parameter whose class id is defined.
        /// </summary>
        public string OtherParameterName { get; }

        /// <summary>
        /// Gets the path of the field that holds the class id.
        /// </summary>
        public string FieldPath { get; }
    }
}
