using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Defines that the action won't work properly when a <see cref="OkCancelActionResult"/> is returned during the
    /// context gathering process.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class StableCanExecuteAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StableCanExecuteAttribute"/> class, without defining the problematic parameter.
        /// </summary>
        public StableCanExecuteAttribute()
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="StableCanExecuteAttribute"/> class.
        /// </summary>
        /// <param name="parameterName">The name of the parameter which contains the value which result determines the result of the
        /// <see cref="ActionMethodAttribute.CanPrepare"/> call.</param>
        public StableCanExecuteAttribute(String? parameterName)
        {
            // Null is stored just as the parameterless constructor leaves it, so the two overloads
            // cannot be told apart.
            ParameterName = parameterName;
        }

        /// <summary>
        /// Name of the problematic parameter.
        /// <para>
        /// Is <c>null</c> if not specified.
        /// </para>
        /// </summary>
        public String? ParameterName { get; }
    }
}
