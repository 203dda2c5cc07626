using System;

namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// Attribute that defines the has <see cref="Type"/> and operation that are required to be generated in order to implement the view.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequiresHasOperationAttribute : Attribute
    {
        /// <summary>
        /// Gets the operation to which this attribute refers.
        /// </summary>
        /// <value>The operation to which this attribute refers.</value>
        public string Operation { get; }

        /// <summary>
        /// Gets the type of service to which this attribute refers.
        /// </summary>
        /// <value>The type of service to which this attribute refers.</value>
        public Type ServiceType { get; }

        /// <summary>
        /// Creates a new instance of the <see cref="RequiresHasOperationAttribute"/> class.
        /// </summary>
        /// <param name="serviceType">The type of service to which this attribute refers.</param>
        /// <param name="operation">The operation to which this attribute refers.</param>
        public RequiresHasOperationAttribute(Type serviceType, string operation)
        {
            // Both arguments are required; a null operation is reported before a null service
            // type.
            Operation = operation ?? throw new ArgumentNullException(nameof(operation));
            ServiceType = serviceType ?? throw new ArgumentNullException(nameof(serviceType));
        }
    }
}
