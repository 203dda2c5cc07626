namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;

    /// <summary>
    /// Marks a contract or operation as 'not implemented', meaning it cannot be used by Hi-X client applications.
    /// Used during development to enable partial implementations of future functionality.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class NotImplementedAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotImplementedAttribute"/> class.
        /// </summary>
        public NotImplementedAttribute()
        {
        }
    }
}
