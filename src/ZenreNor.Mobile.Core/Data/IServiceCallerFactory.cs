namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Factory for the service caller.
    /// </summary>
    public interface IServiceCallerFactory : IHasServiceCallerFactory
    {
        /// <summary>
        /// Creates the service caller.
        /// </summary>
        /// <param name="serviceCallDefinition">The service call definition.</param>
        IServiceCaller CreateServiceCaller(IServiceCallDefinition serviceCallDefinition);

        /// <summary>
        /// Creates the service caller.
        /// </summary>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="serviceCallDefinition">The service call definition.</param>
        IServiceCaller<TResult> CreateServiceCaller<TResult>(IServiceCallDefinition<TResult> serviceCallDefinition);
    }
}
