using System;

namespace ZenreNor.Mobile.Core.PredefinedText
{
    /// <summary>
    /// Excludes the type from being used for the predefined text functionality. This has some implications:
    /// - fields will not be bound to the type
    /// - automatic saving of the changed value is disabled
    /// The attribute can for example be used on dynamic types which don't support this functionality.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class DisablePredefinedTextFieldBindingAttribute : Attribute
    {
    }
}
