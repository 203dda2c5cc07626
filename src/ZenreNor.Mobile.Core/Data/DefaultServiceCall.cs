using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Client.Cache;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Represents a service call without a result. This is the default service call for a service.
    /// </summary>
    internal sealed class DefaultServiceCall : ServiceCall
    {
        private readonly Lazy<OnlineServiceCall> _onlineServiceCall;

        private readonly Lazy<OfflineServiceCall> _offlineServiceCall;

        protected internal override IViewAccessor GetViewAccessor(
            IServiceCallDefinition definition, ServiceCallContext context)
        {
            // Delegates to whichever call matches the context's offline flag, which must implement
            // IViewAccessorProvider or the cast throws.
            return ((IViewAccessorProvider)GetActiveCall(context)).GetViewAccessor(context);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultServiceCall"/> class.
        /// </summary>
        /// <param name="definition">The service call definition.</param>
        public DefaultServiceCall(IServiceCallDefinition definition) : base(definition)
        {
            // Both calls are created lazily, so a call for a mode that is never used is never
            // built.
            _onlineServiceCall = new Lazy<OnlineServiceCall>(() => new OnlineServiceCall(definition));
            _offlineServiceCall = new Lazy<OfflineServiceCall>(() => new OfflineServiceCall(definition));
        }

        /// <summary>
        /// Determines if the service call can be called.
        /// </summary>
        /// <param name="definition">The service call definition.</param>
        /// <param name="context">The service call context.</param>
        /// <returns>Returns a task representing if the service call can be called.</returns>
        protected override Task<bool> CanExecuteAsync(IServiceCallDefinition definition, ServiceCallContext context)
        {
            return GetActiveCall(context).CanExecuteAsync(context);
        }

        /// <summary>
        /// Executes the service call.
        /// </summary>
        /// <param name="definition">The service call definition.</param>
        /// <param name="context">The service call context.</param>
        /// <returns>The service call result.</returns>
        protected override Task<ServiceCallResult> ExecuteAsync(IServiceCallDefinition definition, ServiceCallContext context)
        {
            return GetActiveCall(context).ExecuteAsync(context);
        }

        /// <summary>
        /// Determines if the service call is available.
        /// </summary>
        /// <param name="definition">The service call definition.</param>
        /// <returns>A task representing if the is available.</returns>
        protected override Task<bool> IsAvailableAsync(IServiceCallDefinition definition)
        {
            // Availability is always checked against the online call, even when the context is
            // offline.
            return ((IServiceCall)_onlineServiceCall.Value).IsAvailableAsync();
        }

        private IServiceCall GetActiveCall(ServiceCallContext context)
        {
            // The context must not be null; its offline flag alone decides which call runs.
            return context.IsOffline ? (IServiceCall)_offlineServiceCall.Value :(IServiceCall)_onlineServiceCall.Value;
        }
    }

    /// <summary>
    /// Represents a service call with a result of the type <typeparamref name="TResult"/>.
    /// This is the default service call for a service.
    /// </summary>
    /// <typeparam name="TResult">The type of the result.</typeparam>
    internal sealed class DefaultServiceCall<TResult> : ServiceCall<TResult>
    {
        private readonly Lazy<OnlineServiceCall<TResult>> _onlineServiceCall;
        private readonly Lazy<OfflineServiceCall<TResult>> _offlineServiceCall;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultServiceCall{TResult}"/> class.
        /// </summary>
        /// <param name="definition">The service call definition.</param>
        public DefaultServiceCall(IServiceCallDefinition<TResult> definition) : base(definition)
        {
            _onlineServiceCall = new Lazy<OnlineServiceCall<TResult>>(() => new OnlineServiceCall<TResult>(definition));
            _offlineServiceCall = new Lazy<OfflineServiceCall<TResult>>(() => new OfflineServiceCall<TResult>(definition));
        }

        protected internal override IViewAccessor GetViewAccessor(IServiceCallDefinition<TResult> definition, ServiceCallContext context)
        {
            return ((IViewAccessorProvider)GetActiveCall(context)).GetViewAccessor(context);
        }

        /// <summary>
        /// Determines if the service call can be called.
        /// </summary>
        /// <param name="definition">The service call definition.</param>
        /// <param name="context">The service call context.</param>
        /// <returns>Returns a task representing if the service call can be called.</returns>
        protected override Task<bool> CanExecuteAsync(IServiceCallDefinition<TResult> definition, ServiceCallContext context)
        {
            return GetActiveCall(context).CanExecuteAsync(context);
        }

        /// <summary>
        /// Executes the service call.
        /// </summary>
        /// <param name="definition">The service call definition.</param>
        /// <param name="context">The service call context.</param>
        /// <returns>The service call result.</returns>
        protected override Task<ServiceCallResult<TResult>> ExecuteAsync(IServiceCallDefinition<TResult> definition, ServiceCallContext context)
        {
            return GetActiveCall(context).ExecuteAsync(context);
        }

        /// <summary>
        /// Determines if the service call is available.
        /// </summary>
        /// <param name="definition">The service call definition.</param>
        /// <returns>A task representing if the is available.</returns>
        protected override Task<bool> IsAvailableAsync(IServiceCallDefinition<TResult> definition)
        {
            // As in the non-generic call, availability is always asked of the online call.
            return ((IServiceCall)_onlineServiceCall.Value).IsAvailableAsync();
        }

        private IServiceCall<TResult> GetActiveCall(ServiceCallContext context)
        {
            return context.IsOffline ? (IServiceCall<TResult>)_offlineServiceCall.Value : (IServiceCall<TResult>)_onlineServiceCall.Value;
        }
    }
}
