/*
 * Client-side IEventsConfigurationService that does no work itself. Each interface method packs
 * its operation name, request and reply action strings, arguments and expected return type into an
 * ActionInfo. It hands that to the synchronous work delegate given at construction and casts what
 * comes back to the declared return type. Instances come from NewProxy or the delegate returned by
 * NewProxyDelegate, so whoever supplies the delegates decides how an action is carried out.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  public sealed class IEventsConfigurationServiceProxy : IEventsConfigurationService, IServiceProxy
  {
    /// <summary>
    /// Synchronous executor for every operation here; its returned object must match the method's
    /// declared return type, or the cast after the call throws InvalidCastException.
    /// </summary>
    private readonly Func<ActionInfo, object> _workFunc;

    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

    /// <summary>
    /// Converts the NewProxy method group to CreateServiceProxyDelegate, which only compiles while
    /// both signatures match.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
      return (CreateServiceProxyDelegate)NewProxy;
    }

    public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      return new IEventsConfigurationServiceProxy(workFunc, workAsyncFunc);
    }

    /// <summary>
    /// There is no null check here, so a null delegate surfaces as a NullReferenceException only
    /// when an operation invokes it.
    /// </summary>
    public IEventsConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      _workFunc = workFunc;
      _workAsyncFunc = workAsyncFunc;
    }

    public bool ShouldShowEventsMenuItem()
    {
      // The operation takes no arguments, so the parameter array is empty; the reply action is the
      // request action with Response appended.
      ActionInfo actionInfo = new ActionInfo("ShouldShowEventsMenuItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/ShouldShowEventsMenuItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/ShouldShowEventsMenuItemResponse", new ActionParameterInfo[0], typeof(bool), false);
      // This unboxes the result, so a null return from the delegate throws NullReferenceException
      // instead of yielding false.
      return (bool)_workFunc(actionInfo);
    }

    public ExchangeObject GetEventDefinition([HiXClassId(ClassId = "METINGEN_INVEVENT")] HiXObjectReference eventDefinition, ServiceViewOptions options)
    {
      // Entries carry the C# parameter name, declared type and value in signature order; the
      // HiXClassId attribute is not copied into the ActionInfo.
      ActionInfo actionInfo = new ActionInfo("GetEventDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetEventDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetEventDefinitionResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo("eventDefinition", typeof(HiXObjectReference), eventDefinition),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)_workFunc(actionInfo);
    }

    public ExchangeCollection GetEventDefinitions([HiXClassId("METINGEN_INVSJABL")] HiXCollectionReference inputTemplates, bool includeExpired, ServiceQueryOptions options)
    {
      // There are three entries in signature order, and includeExpired is boxed into the array as
      // a bool.
      ActionInfo actionInfo = new ActionInfo("GetEventDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetEventDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetEventDefinitionsResponse", new ActionParameterInfo[3]
      {
        new ActionParameterInfo("inputTemplates", typeof(HiXCollectionReference), inputTemplates),
        new ActionParameterInfo("includeExpired", typeof(bool), includeExpired),
        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
      }, typeof(ExchangeCollection), null);
      // A null from the delegate passes through this reference cast unchanged.
      return (ExchangeCollection)_workFunc(actionInfo);
    }

    public ExchangeCollection GetEventTypes(bool includeExpired, ServiceQueryOptions options)
    {
      ActionInfo actionInfo = new ActionInfo("GetEventTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetEventTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetEventTypesResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo("includeExpired", typeof(bool), includeExpired),
        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
      }, typeof(ExchangeCollection), null);
      return (ExchangeCollection)_workFunc(actionInfo);
    }

    public ExchangeCollection GetMyEventDefinitions(ServiceQueryOptions options)
    {
      ActionInfo actionInfo = new ActionInfo("GetMyEventDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetMyEventDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsConfigurationService/GetMyEventDefinitionsResponse", new ActionParameterInfo[1]
      {
        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
      }, typeof(ExchangeCollection), null);
      return (ExchangeCollection)_workFunc(actionInfo);
    }
  }
}
