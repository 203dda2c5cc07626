using ZenreNor.MacAllan;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// Attribute that defines a required service call definition that needs to be verified.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public class UsesServiceCallDefinitionAttribute : Attribute, IAsyncCanActionFilter
    {
        private readonly Type _serviceCallDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="UsesServiceCallDefinitionAttribute"/> class.
        /// </summary>
        /// <param name="serviceCallDefinition"> The type of the required service call definition.</param>
        public UsesServiceCallDefinitionAttribute(Type serviceCallDefinition)
        {
            _serviceCallDefinition = serviceCallDefinition;
        }

        async Task<CanInfo> IAsyncCanActionFilter.CanActivateAsync(IActionExecutingContext actionExecutingContext)
        {
            // A new checker is made on each activation check; the conversion to bool below decides
            // availability.
            var hasVersionChecker = new HasVersionChecker();
            var callAvailability = await hasVersionChecker.IsAvailableInfoAsync(_serviceCallDefinition);
            if ((bool)callAvailability)
                return CanInfo.Yes;

            // Separates a definition that is known to be unavailable from a versioning call that
            // could not be made.
            var errorMessage = callAvailability.CallSucceeded
                ? $"Has {nameof(ServiceCallDefinition)} {_serviceCallDefinition.Name} is not available"
                : $"Has {nameof(ServiceCallDefinition)} {_serviceCallDefinition.Name} versioning call failed";
            return new CanInfo(false, errorMessage);
        }
    }
}
