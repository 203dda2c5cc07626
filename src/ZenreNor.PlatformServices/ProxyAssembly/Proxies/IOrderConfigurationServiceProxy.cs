/*
 * Implements the order configuration service contract without doing any work itself: each contract
 * method packs its call into an ActionInfo and hands it to a delegate supplied when the proxy was
 * built. The ActionInfo holds the operation name, a request and a response action URI, the named
 * and typed arguments, and the expected result type. The proxy keeps no state beyond the two
 * stored delegates. Every contract method shown calls the synchronous delegate and casts its
 * object result to that method's declared return type. Instances come from the constructor or from
 * NewProxy, which NewProxyDelegate exposes as a CreateServiceProxyDelegate so a factory can build
 * proxies without naming this class.
 */
#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 0612
#pragma warning disable 0618
#pragma warning disable 0067

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  using System;
  using ZenreNor.PlatformServices.Radiology.Contracts;
  using ZenreNor.PlatformServices.Shared.Protocol;
  using ZenreNor.PlatformServices.Shared.Utilities;
  using ZenreNor.PlatformServices.Workflow.Contracts;

  /// <summary>
  /// Sealed, and implements both the service contract and IServiceProxy, so one instance can be
  /// handed to code expecting either interface. Adding an operation to the contract means adding a
  /// matching method here that builds its own ActionInfo in the same pattern.
  /// </summary>
  public sealed class IOrderConfigurationServiceProxy : global::ZenreNor.PlatformServices.Workflow.Contracts.IOrderConfigurationService, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
  {
    /// <summary>
    /// Synchronous dispatcher that receives each ActionInfo. It must return an object of the
    /// method's declared result type, because a non-null result of any other type makes the cast in
    /// the calling method throw InvalidCastException.
    /// </summary>
    private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
    /// <summary>
    /// Asynchronous dispatcher with the same ActionInfo input, whose result arrives as a
    /// Task&lt;object&gt; instead of a plain object.
    /// </summary>
    private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;

    /// <summary>
    /// Converts the NewProxy method group to a CreateServiceProxyDelegate, giving registration code
    /// a factory with the right signature instead of a direct reference to this type.
    /// </summary>
    public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
    {
      return NewProxy;
    }

    /// <summary>
    /// Wraps the constructor and returns the new instance typed as IServiceProxy, so callers
    /// holding only the factory delegate never see the concrete class.
    /// </summary>
    public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
    {
      return new IOrderConfigurationServiceProxy(workFunc, workAsyncFunc);
    }

    /// <summary>
    /// Stores both delegates exactly as given, with no null checks. A null workFunc is not caught
    /// here and only fails, with a NullReferenceException, at the first contract call that invokes
    /// it.
    /// </summary>
    public IOrderConfigurationServiceProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
    {
      _workFunc = workFunc;
      _workAsyncFunc = workAsyncFunc;
    }

    /// <summary>
    /// The AllowNull=true attribute marks searchText as accepting null. The value is passed through
    /// unchanged, so a null search produces the parameter entry ("searchText", typeof(string),
    /// null), and the declared type still travels with it.
    /// </summary>
    public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection SearchOrderDefinitions([global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] string searchText, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // Arguments in order are the operation name, the request action URI, the response action URI
      // (the request URI plus "Response"), the parameters, the expected result type and a trailing
      // null. Parameters are listed in signature order, so a receiver that reads them by position
      // sees the same order as the C# method.
      var actionInfo = new ActionInfo(
        "SearchOrderDefinitions",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/SearchOrderDefinitions",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/SearchOrderDefinitionsResponse",
        new[] {
          new ActionParameterInfo("searchText", typeof(string), searchText),
          new ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
        },
        typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
        null
      );
      // Returns whatever the dispatcher produced, cast to ExchangeCollection; the proxy adds no
      // error handling of its own.
      return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
    }

    /// <summary>
    /// Same pattern with a single query-options parameter, so the parameter array has one entry.
    /// </summary>
    public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetOrderDefinitions(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      var actionInfo = new ActionInfo(
        "GetOrderDefinitions",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderDefinitions",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderDefinitionsResponse",
        new[] {
          new ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
        },
        typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
        null
      );
      return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
    }

    /// <summary>
    /// The HiXClassId attribute only tags the objectId parameter with a class id. This method
    /// neither reads nor checks it, and the HiXObjectReference is forwarded as given.
    /// </summary>
    public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetOrderDefinition([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("ORDERCOM_ORDDEF")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
    {
      var actionInfo = new ActionInfo(
        "GetOrderDefinition",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderDefinition",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderDefinitionResponse",
        new[] {
          new ActionParameterInfo("objectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), objectId),
          new ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
        },
        typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
        null
      );
      // The cast target here is ExchangeObject rather than ExchangeCollection, so the dispatcher
      // must return a single object for this action.
      return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
    }

    /// <summary>
    /// Structured like GetOrderDefinition, differing only in the class id on the reference and the
    /// operation name and URIs.
    /// </summary>
    public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetOrderCategory([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("ORDERCOM_ORDCAT")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
    {
      var actionInfo = new ActionInfo(
        "GetOrderCategory",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderCategory",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderCategoryResponse",
        new[] {
          new ActionParameterInfo("objectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), objectId),
          new ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
        },
        typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
        null
      );
      return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
    }

    /// <summary>
    /// Collection counterpart of GetOrderCategory, taking query options instead of an object
    /// reference and view options.
    /// </summary>
    public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetOrderCategories(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      var actionInfo = new ActionInfo(
        "GetOrderCategories",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderCategories",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderCategoriesResponse",
        new[] {
          new ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
        },
        typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
        null
      );
      return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
    }

    /// <summary>
    /// Each ActionParameterInfo name is copied from the C# parameter name, so these entries are
    /// "orderFieldsId" and "serviceViewOptions" rather than "objectId" and "options". Renaming a
    /// parameter here also changes the name recorded in the ActionInfo.
    /// </summary>
    public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetOrderFields([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("ORDERCOM_FIELDS")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference orderFieldsId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions serviceViewOptions)
    {
      var actionInfo = new ActionInfo(
        "GetOrderFields",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderFields",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderFieldsResponse",
        new[] {
          new ActionParameterInfo("orderFieldsId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), orderFieldsId),
          new ActionParameterInfo("serviceViewOptions", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), serviceViewOptions)
        },
        typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
        null
      );
      return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
    }

    /// <summary>
    /// The orderDefinitionId parameter carries the same class id as GetOrderDefinition's objectId,
    /// so a reference obtained for an order definition fits both calls.
    /// </summary>
    public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetRecurrencePatternDefinitions([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("ORDERCOM_ORDDEF")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference orderDefinitionId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      var actionInfo = new ActionInfo(
        "GetRecurrencePatternDefinitions",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetRecurrencePatternDefinitions",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetRecurrencePatternDefinitionsResponse",
        new[] {
          new ActionParameterInfo("orderDefinitionId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), orderDefinitionId),
          new ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
        },
        typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
        null
      );
      return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
    }

    /// <summary>
    /// The reference parameter is named status, and that name is what the ActionInfo records for
    /// it.
    /// </summary>
    public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetOrderStatus([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("ORDERCOM_ORDSTAT")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference status, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
    {
      var actionInfo = new ActionInfo(
        "GetOrderStatus",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderStatus",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderStatusResponse",
        new[] {
          new ActionParameterInfo("status", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), status),
          new ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
        },
        typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
        null
      );
      return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
    }

    /// <summary>
    /// Like GetOrderCategories, this sends only query options and expects a collection back.
    /// </summary>
    public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetGlobalActions(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      var actionInfo = new ActionInfo(
        "GetGlobalActions",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetGlobalActions",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetGlobalActionsResponse",
        new[] {
          new ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
        },
        typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
        null
      );
      return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
    }

    /// <summary>
    /// Single-object counterpart of GetGlobalActions, with its reference tagged by its own class
    /// id.
    /// </summary>
    public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetGlobalAction([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("ORDERCOM_GLOBACT")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
    {
      var actionInfo = new ActionInfo(
        "GetGlobalAction",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetGlobalAction",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetGlobalActionResponse",
        new[] {
          new ActionParameterInfo("objectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), objectId),
          new ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
        },
        typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
        null
      );
      return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
    }

    /// <summary>
    /// Takes three parameters, so the ActionInfo carries three entries in the order layoutId,
    /// viewDefinitionId, options. Unlike searchText, layoutId has no AllowNull attribute, even
    /// though the proxy itself forwards a null string without complaint.
    /// </summary>
    public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetMyActiveReportsForLayout(string layoutId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("ORDERCOM_ZOEKVRG")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference viewDefinitionId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      var actionInfo = new ActionInfo(
        "GetMyActiveReportsForLayout",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetMyActiveReportsForLayout",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetMyActiveReportsForLayoutResponse",
        new[] {
          new ActionParameterInfo("layoutId", typeof(string), layoutId),
          new ActionParameterInfo("viewDefinitionId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), viewDefinitionId),
          new ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
        },
        typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
        null
      );
      // Cast as in the other collection methods; a dispatcher result of another type throws here,
      // inside the caller's call.
      return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
    }
  }
}
