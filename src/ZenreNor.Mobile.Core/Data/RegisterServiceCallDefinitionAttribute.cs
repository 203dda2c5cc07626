using System;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Registers, at assembly level, the service call definition that produces a result type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RegisterServiceCallDefinitionAttribute : Attribute
    {
        /// <summary>
        /// Registers <paramref name="serviceCallDefinitionType"/> for results of <paramref name="resultType"/>.
        /// </summary>
        public RegisterServiceCallDefinitionAttribute(Type resultType, Type serviceCallDefinitionType)
        {
            ResultType = resultType;
            ServiceCallDefinitionType = serviceCallDefinitionType;
        }

        /// <summary>
        /// The result type of the definition.
        /// </summary>
        public Type ResultType { get; }

        /// <summary>
        /// The service call definition type.
        /// </summary>
        public Type ServiceCallDefinitionType { get; }
    }
}
