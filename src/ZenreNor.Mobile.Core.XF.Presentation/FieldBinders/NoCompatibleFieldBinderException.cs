using System;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <summary>
    /// Thrown when a field binder is asked to bind a field whose type it cannot show.
    /// </summary>
    public class NoCompatibleFieldBinderException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoCompatibleFieldBinderException"/> class.
        /// </summary>
        /// <param name="fieldBinderType">The type of the field binder.</param>
        /// <param name="field">The field that cannot be bound.</param>
        public NoCompatibleFieldBinderException(Type fieldBinderType, IObjectModelField field)
            : base($"{fieldBinderType.Name} cannot bind field {field.FieldName} of type {field.FieldType}.")
        {
        }
    }
}
