/*
 * Base classes for service call definitions without and with a typed result. Callers run a
 * definition through the explicit IServiceCallDefinition members, which wrap the subclass's
 * protected ExecuteCallAsync in a metrics measurement and flow tracer scopes for the class id,
 * cache mode, data access mode and context. Availability and permission checks default to true;
 * the untyped base defaults to Write access and the typed one to Read.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Mobile.Contracts;

namespace ZenreNor.Mobile.Core.Data
{
  public abstract class ServiceCallDefinition : IServiceCallDefinition
  {
    /// <summary>
    /// With no override this is the enum's default value; only Allowed is reported as WithCache in
    /// the metrics label.
    /// </summary>
    protected virtual ServiceCallDefinitionCacheMode CacheMode { get; }

    protected virtual ServiceCallDefinitionDataAccessMode DataAccessMode
    {
      get { return ServiceCallDefinitionDataAccessMode.Write; }
    }

    async Task IServiceCallDefinition.ExecuteCallAsync(ServiceCallContext context)
    {
      // For a class named ExampleCall with Write access and caching not allowed, the label reads
      // "Executing ExampleCall, Write, NoCache". The scopes are disposed in reverse order once the
      // awaited call finishes or throws.
      using (Metrics.Measure($"Executing {GetType().Name}, {DataAccessMode}, {(CacheMode == ServiceCallDefinitionCacheMode.Allowed ? "WithCache" : "NoCache")}"))
      using (FlowTracer.Set(this as IClassIdProvider))
      using (FlowTracer.Set(CacheMode))
      using (FlowTracer.Set(DataAccessMode))
      using (FlowTracer.Set(context))
      {
        // ConfigureAwait(false) lets the continuation, including disposal of the scopes, run off
        // the caller's synchronization context.
        await ExecuteCallAsync(context).ConfigureAwait(false);
      }
    }

    ServiceCallDefinitionDataAccessMode IServiceCallDefinition.DataAccessMode
    {
      get { return DataAccessMode; }
    }

    public virtual Task<bool> IsAvailableAsync()
    {
      return Task.FromResult(true);
    }

    public virtual Task<CallAvailability> IsAvailableInfoAsync()
    {
      return Task.FromResult(CallAvailability.True);
    }

    public virtual Task<bool> CanExecuteAsync(ServiceCallContext context)
    {
      return Task.FromResult(true);
    }

    protected abstract Task ExecuteCallAsync(ServiceCallContext context);
  }

  public abstract class ServiceCallDefinition<TResult> : IServiceCallDefinition<TResult>
  {
    protected virtual ServiceCallDefinitionCacheMode CacheMode { get; }

    protected virtual ServiceCallDefinitionDataAccessMode DataAccessMode
    {
      get { return ServiceCallDefinitionDataAccessMode.Read; }
    }

    async Task<TResult> IServiceCallDefinition<TResult>.ExecuteCallAsync(ServiceCallContext context)
    {
      using (Metrics.Measure($"Executing {GetType().Name}, {DataAccessMode}, {(CacheMode == ServiceCallDefinitionCacheMode.Allowed ? "WithCache" : "NoCache")}"))
      using (FlowTracer.Set(this as IClassIdProvider))
      using (FlowTracer.Set(CacheMode))
      using (FlowTracer.Set(DataAccessMode))
      using (FlowTracer.Set(context))
      {
        return await ExecuteCallAsync(context).ConfigureAwait(false);
      }

    }

    TResult IServiceCallDefinition<TResult>.DefaultResult
    {
      get { return DefaultResult; }
    }

    /// <summary>
    /// Routing the untyped entry point through the typed one keeps the same measurement and
    /// tracing; untyped callers only await completion and do not read the result.
    /// </summary>
    Task IServiceCallDefinition.ExecuteCallAsync(ServiceCallContext context)
    {
      return ((IServiceCallDefinition<TResult>) this).ExecuteCallAsync(context);
    }

    public virtual Task<bool> IsAvailableAsync()
    {
      return Task.FromResult(true);
    }

    public virtual Task<CallAvailability> IsAvailableInfoAsync()
    {
      return Task.FromResult(CallAvailability.True);
    }

    public virtual Task<bool> CanExecuteAsync(ServiceCallContext context)
    {
      return Task.FromResult(true);
    }

    /// <summary>
    /// Subclasses override this to supply the value exposed as
    /// IServiceCallDefinition&lt;TResult&gt;.DefaultResult; for reference types the default is
    /// null.
    /// </summary>
    protected virtual TResult DefaultResult
    {
      get { return default(TResult); }
    }

    protected abstract Task<TResult> ExecuteCallAsync(ServiceCallContext context);

    ServiceCallDefinitionDataAccessMode IServiceCallDefinition.DataAccessMode
    {
      get { return DataAccessMode; }
    }
  }
}
