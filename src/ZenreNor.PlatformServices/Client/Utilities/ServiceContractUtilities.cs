namespace ZenreNor.PlatformServices.Client.Utilities
{
    using System;
    using System.Linq;
    using System.Reflection;

    using ZenreNor.PlatformServices.Shared;

    /// <summary>
    /// Provides utility methods for service contracts.
    /// </summary>
    static class ServiceContractUtilities
    {
        /// <summary>
        /// Determines the service-contract name given a particular type.
        /// </summary>
        /// <param name="interfaceType">The service interface.</param>
        /// <returns>The service-contract-name associated with the service type.</returns>
        internal static string DetermineServiceContractName(Type interfaceType)
        {
            if (interfaceType == null)
            {
                throw new ArgumentNullException("interfaceType");
            }

            // Works on TypeInfo so the IsInterface check and attribute lookup use the reflection
            // surface available on .NET Standard 2.0.
            TypeInfo interfaceTypeInfo = interfaceType.GetTypeInfo();

            if (!interfaceTypeInfo.IsInterface)
            {
                throw new ArgumentException("The supplied type is not an interface type", "interfaceType");
            }

            // Default is the bare type name, without namespace or generic arity removed, so
            // "IFoo`1" stays as is for a generic interface.
            string contractName = interfaceType.Name;

            // Check if there is a [ServiceContract] attribute on the interface type and use its name value if so
            ServiceContractAttribute psSvcContractAttr = interfaceTypeInfo.GetCustomAttributes(typeof(ServiceContractAttribute), false).FirstOrDefault() as ServiceContractAttribute;
            // An attribute with a null, empty or whitespace Name falls back to the type name
            // instead of producing an empty contract name.
            if (psSvcContractAttr != null && !string.IsNullOrWhiteSpace(psSvcContractAttr.Name))
            {
                contractName = psSvcContractAttr.Name;
            }

            return contractName;
        }

        /// <summary>
        /// Determines the operation name given a particular service interface and operation name.
        /// </summary>
        /// <param name="interfaceTypeInfo">The service interface.</param>
        /// <param name="operation">The name of the service operation.</param>
        /// <returns>The operation name associated with the operation.</returns>
        internal static string DetermineOperationContractName(TypeInfo interfaceTypeInfo, string operation)
        {
            if (interfaceTypeInfo == null)
            {
                throw new ArgumentNullException("interfaceTypeInfo");
            }

            // GetDeclaredMethod sees only methods declared on this interface, not inherited ones,
            // and throws AmbiguousMatchException if the name is overloaded.
            MethodInfo methodInfo = interfaceTypeInfo.GetDeclaredMethod(operation);

            if (methodInfo == null)
            {
                throw new ArgumentException(string.Format("Operation '{0}' was not found on interface '{1}'", operation, interfaceTypeInfo.Name), "operation");
            }

            string operationName = operation;

            // Check if there is a [OperationContract] attribute on the method and that it has a name
            OperationContractAttribute psOpContractAttr = methodInfo.GetCustomAttributes(typeof(OperationContractAttribute), false).SingleOrDefault() as OperationContractAttribute;
            if (psOpContractAttr != null && !string.IsNullOrWhiteSpace(psOpContractAttr.Name))
            {
                operationName = psOpContractAttr.Name;
            }

            return operationName;
        }
    }
}
