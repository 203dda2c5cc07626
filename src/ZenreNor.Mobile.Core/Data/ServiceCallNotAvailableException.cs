using System;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Gets thrown when calling ServiceCaller.ExecuteAsync on a ServiceCaller that hasn't called ServiceCaller.IsAvailableAsync.
    /// </summary>
    internal sealed class ServiceCallNotAvailableException : Exception
    {
        /// <summary>
        /// The message names only the definition type, and a null definition makes this constructor
        /// throw.
        /// </summary>
        public ServiceCallNotAvailableException(IServiceCallDefinition serviceCallDefinition)
            : base("Definition does not allow execution or is not available: " + serviceCallDefinition.GetType().Name)
        {}
    }
}
