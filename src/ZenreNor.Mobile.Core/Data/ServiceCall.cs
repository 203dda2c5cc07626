/*
 * Wraps a service call definition and, before each availability check, permission check or
 * execution, awaits InitializeAsync on the definition when it implements IVersioner. The explicit
 * IServiceCall members pass the stored definition to protected virtual overloads, so subclasses
 * can replace each step and must supply ExecuteAsync. The same definition is exposed through
 * IServiceCallDefinitionProvider and is also used when resolving a view accessor from the call
 * context.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Client.Cache;

namespace ZenreNor.Mobile.Core.Data
{
  public abstract class ServiceCall : IServiceCall, IServiceCallDefinitionProvider, IViewAccessorProvider
  {
    private IServiceCallDefinition _definition;
    protected ServiceCall(IServiceCallDefinition definition)
    {
      // A null definition is rejected here, so every later member can use _definition without a
      // null check.
      _definition = definition ?? throw new ArgumentNullException("definition");
    }

    protected virtual async Task<bool> CanExecuteAsync(IServiceCallDefinition definition, ServiceCallContext context)
    {
      if (definition is IVersioner iVersioner)
      {
        await iVersioner.InitializeAsync();
      }
      return await definition.CanExecuteAsync(context);
    }

    protected virtual async Task<bool> IsAvailableAsync(IServiceCallDefinition definition)
    {
      if (definition is IVersioner iVersioner)
      {
        await iVersioner.InitializeAsync();
      }
      return await definition.IsAvailableAsync();
    }

    protected virtual async Task<CallAvailability> IsAvailableInfoAsync(IServiceCallDefinition definition)
    {
      if (definition is IVersioner iVersioner)
      {
        await iVersioner.InitializeAsync();
      }
      return await definition.IsAvailableInfoAsync();
    }

    IServiceCallDefinition IServiceCallDefinitionProvider.Definition
    {
      get { return _definition; }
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

    /// <summary>
    /// Initialization happens here rather than in the abstract overload, so subclass
    /// implementations of ExecuteAsync receive a definition that has already been initialized.
    /// </summary>
    async Task<ServiceCallResult> IServiceCall.ExecuteAsync(ServiceCallContext context)
    {
      if (_definition is IVersioner iVersioner)
      {
        await iVersioner.InitializeAsync();
      }

      return await ExecuteAsync(_definition, context);
    }

    protected abstract Task<ServiceCallResult> ExecuteAsync(
      IServiceCallDefinition definition,
      ServiceCallContext context);

    /// <summary>
    /// Returns true when the definition's runtime type carries NotVisibleAsJobItemAttribute.
    /// </summary>
    protected bool IsHidden(IServiceCallDefinition definition)
    {
      return definition.GetType().GetCustomAttribute<NotVisibleAsJobItemAttribute>() != null;
    }

    protected internal virtual IViewAccessor GetViewAccessor(IServiceCallDefinition definition, ServiceCallContext context)
    {
      // Goes through the context's ViewCacheAccessor, which throws when the context's server
      // session is not an IHasContext; subclasses may override this to choose another accessor.
      return context.ViewCacheAccessor.GetAccessor<IViewAccessor>();
    }

    IViewAccessor IViewAccessorProvider.GetViewAccessor(ServiceCallContext context)
    {
      return GetViewAccessor(_definition, context);
    }
  }
}
