/*
 * Implements the asynchronous events-configuration contract by turning each method call into an
 * ActionInfo description and handing it to a delegate supplied at construction. A caller gets the
 * factory from NewProxyDelegate, which yields NewProxy. NewProxy and the constructor only store
 * the two delegates, so the proxy holds no other state. Each contract method packs its method
 * name, action and response URIs, named parameters and expected return type into a fresh
 * ActionInfo. It then awaits the asynchronous delegate and casts the returned object to the
 * declared result type. Any transport, validation or error handling happens inside that delegate,
 * not here.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  /// <summary>
  /// Implements IServiceProxy as well as the contract, so one instance can be handed out as either.
  /// It adds nothing beyond packaging calls for the delegate.
  /// </summary>
  public sealed class IEventsConfigurationServiceAsyncProxy : Measurements.Contracts.IEventsConfigurationServiceAsync, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
  {
    private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
    /// <summary>
    /// Every method in this class awaits this delegate. It must complete with an object of the
    /// method's declared return type, or the cast after the await throws InvalidCastException.
    /// </summary>
    private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

    public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
    {
      // The method group converts to CreateServiceProxyDelegate only because NewProxy's parameter
      // list and return type match that delegate, so changing NewProxy's signature breaks this
      // line at compile time.
      return NewProxy;
    }

    public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
    {
      return new IEventsConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
    }

    public IEventsConfigurationServiceAsyncProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
    {
      // Neither delegate is checked here. A null asynchronous delegate is accepted and only fails,
      // with NullReferenceException, when a contract method is first invoked.
      _workFunc = workFunc;
      _workAsyncFunc = workAsyncFunc;
    }

    public async System.Threading.Tasks.Task<bool> ShouldShowEventsMenuItemAsync()
    {
      // A new ActionInfo is built on every call. With no arguments the parameter array is empty
      // rather than null, and the recorded return type is Boolean, matching the unboxing cast
      // below.
      var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("ShouldShowEventsMenuItemAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/ShouldShowEventsMenuItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/ShouldShowEventsMenuItemResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{  }, typeof(System.Boolean), false);
      // Unboxing to bool means a null result throws NullReferenceException and a result of another
      // type throws InvalidCastException. ConfigureAwait(false) lets the rest of the method run
      // without returning to the caller's synchronization context.
      return (bool)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetEventDefinitionAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("METINGEN_INVEVENT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference eventDefinition, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
    {
      // Parameter names are strings that repeat the C# parameter names in declaration order, so
      // renaming or reordering a parameter means changing the matching entry here. The HiXClassId
      // attribute stays on the signature; the reference itself is passed on unchanged.
      var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetEventDefinitionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetEventDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetEventDefinitionResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{ new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("eventDefinition", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), eventDefinition),  new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
      // A cast to a reference type lets a null result through as null, unlike the bool unboxing
      // above.
      return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetEventDefinitionsAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("METINGEN_INVSJABL")] ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference inputTemplates, bool includeExpired, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // The three entries follow declaration order. Each carries its declared type through typeof
      // rather than the runtime type, so a null options value is still described as
      // ServiceQueryOptions.
      var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetEventDefinitionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetEventDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetEventDefinitionsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{ new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("inputTemplates", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference), inputTemplates),  new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("includeExpired", typeof(System.Boolean), includeExpired),  new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
      return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetEventTypesAsync(bool includeExpired, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // Same packing as GetEventDefinitionsAsync without the collection reference, leaving two
      // entries: the flag, then the query options.
      var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetEventTypesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetEventTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetEventTypesResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{ new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("includeExpired", typeof(System.Boolean), includeExpired),  new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
      return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyEventDefinitionsAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // A single entry, since the options are the only argument.
      var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMyEventDefinitionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetMyEventDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetMyEventDefinitionsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{ new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
      return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }
  }
}
