/*
 * Base class for a service call that wraps one definition and puts a versioning step in front of
 * it. Each explicit interface member passes the stored definition to a protected virtual overload,
 * so subclasses override those overloads and never see the interface. When the definition is an
 * IVersioner, InitializeAsync is awaited before each availability check, execute check or
 * execution reaches the definition. ServiceCaller uses DefaultResult for its starting data and for
 * the result it returns after a failure.
 */
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Abstract implementation of <see cref="IServiceCall{TResult}"/>
    /// </summary>
    public abstract class ServiceCall<TResult> : IServiceCall<TResult>, IServiceCallDefinitionProvider, IViewAccessorProvider
    {
        /// <summary>
        /// Set once in the constructor and never null after it; every interface member works on
        /// this definition.
        /// </summary>
        private readonly IServiceCallDefinition<TResult> _definition;

        protected ServiceCall(IServiceCallDefinition<TResult> definition)
        {
            if (definition == null) throw new ArgumentNullException("definition");
            _definition = definition;
        }

        /// <summary>
        /// Exposes the untyped definition so ServiceCaller and the upload scheduler can read its
        /// type and capabilities.
        /// </summary>
        IServiceCallDefinition IServiceCallDefinitionProvider.Definition
        {
            get { return _definition; }
        }

        PlatformServices.Client.Cache.IViewAccessor IViewAccessorProvider.GetViewAccessor(ServiceCallContext context)
        {
            return GetViewAccessor(_definition, context);
        }

        /// <summary>
        /// Gets the default result for the call. This will be used to initialize ServiceCaller.DataSource
        /// </summary>
        public TResult DefaultResult
        {
            // default(TResult) is null for reference types and 0 for an int result, so an
            // unexecuted caller starts with an empty value, not an empty list.
            get { return default(TResult); }
        }

        /// <summary>
        /// Gets the cache view accessor on the passed context.
        /// </summary>
        protected virtual internal PlatformServices.Client.Cache.IViewAccessor GetViewAccessor(IServiceCallDefinition<TResult> definition, ServiceCallContext context)
        {
            // The definition argument is not used here; overrides can use it to pick a different
            // accessor.
            return context.ViewCacheAccessor.GetAccessor<PlatformServices.Client.Cache.IViewAccessor>();
        }

        /// <summary>
        /// The interface member awaits the versioner's initialization before calling this, so
        /// implementations need not initialize it again.
        /// </summary>
        protected abstract Task<ServiceCallResult<TResult>> ExecuteAsync(IServiceCallDefinition<TResult> definition, ServiceCallContext context);
        
        protected virtual async Task<bool> CanExecuteAsync(IServiceCallDefinition<TResult> definition, ServiceCallContext context)
        {
            // Initializing first lets a versioned definition settle on its active version before
            // its own check runs.
            IVersioner versioner = definition as IVersioner;
            if (versioner != null)
                await versioner.InitializeAsync();
            return await definition.CanExecuteAsync(context);
        }
        
        protected virtual async Task<bool> IsAvailableAsync(IServiceCallDefinition<TResult> definition)
        {
            IVersioner versioner = definition as IVersioner;
            if (versioner != null)
                await versioner.InitializeAsync();
            return await definition.IsAvailableAsync();
        }
        
        protected virtual async Task<CallAvailability> IsAvailableInfoAsync(IServiceCallDefinition<TResult> definition)
        {
            IVersioner versioner = definition as IVersioner;
            if (versioner != null)
                await versioner.InitializeAsync();
            return await definition.IsAvailableInfoAsync();
        }

        Task<bool> IServiceCall.CanExecuteAsync(ServiceCallContext context)
        {
            return CanExecuteAsync(_definition, context);
        }

        Task<bool> IServiceCall.IsAvailableAsync()
        {
            return IsAvailableAsync(_definition);
        }

        Task<CallAvailability> IServiceCall.IsAvailableInfoAsync()
        {
            return IsAvailableInfoAsync(_definition);
        }

        async Task<ServiceCallResult<TResult>> IServiceCall<TResult>.ExecuteAsync(ServiceCallContext context)
        {
            IVersioner versioner = _definition as IVersioner;
            if (versioner != null)
                await versioner.InitializeAsync();
            // Versioner initialization repeats here because execution can be reached without any
            // prior availability check.
            return await ExecuteAsync(_definition, context);
        }

        /// <summary>
        /// The untyped path runs the typed execution and returns its result.
        /// </summary>
        async Task<ServiceCallResult> IServiceCall.ExecuteAsync(ServiceCallContext context)
        {
            return await ((IServiceCall<TResult>)this).ExecuteAsync(context);
        }

        protected bool IsHidden(IServiceCallDefinition definition)
        {
            // True when the definition's runtime type carries NotVisibleAsJobItemAttribute.
            return definition.GetType().GetCustomAttribute<NotVisibleAsJobItemAttribute>() != null;
        }
    }
}
