using System;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Marker attribute to signal non sensitive data for logging purposes
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NonSensitiveDataAttribute : Attribute
    {
    }
}
