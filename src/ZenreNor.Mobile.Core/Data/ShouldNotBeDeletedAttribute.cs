using System;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Attribute that should be used with ServiceLocator pattern in order to create a relation to the
    /// implementation class. This to make sure the class will always be deployed with the client
    /// application. (Also in the Release iPad apps)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ShouldNotBeDeletedAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShouldNotBeDeletedAttribute"/> class.
        /// </summary>
        public ShouldNotBeDeletedAttribute()
        {
        }
    }
}
