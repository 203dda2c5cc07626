/*
 * Implements the asynchronous order-configuration contract as a client-side proxy that does no
 * work of its own. Each contract method packs a description of the call into an ActionInfo: its
 * own name, request and response action URIs, each parameter's name, declared type and value, and
 * the expected result type. It then awaits the async delegate supplied at construction and casts
 * whatever object comes back to the method's return type. Transport and serialization belong
 * entirely to that delegate. Instances are built through NewProxy, or through the delegate
 * NewProxyDelegate returns, so a factory can create proxies without referencing this type
 * directly.
 */
#pragma warning disable 1591
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  /// <summary>
  /// Sealed, and exposed both as the service contract and as IServiceProxy, so callers use it
  /// through the contract while infrastructure treats it generically.
  /// </summary>
  public sealed class IOrderConfigurationServiceAsyncProxy : IOrderConfigurationServiceAsync, IServiceProxy
  {
    /// <summary>
    /// Synchronous handler given by the creator; stored alongside the async handler.
    /// </summary>
    readonly Func<ActionInfo, Object> _workFunc;
    /// <summary>
    /// Receives every ActionInfo built below. Its task must complete with an object of the calling
    /// method's return type, otherwise the cast after the await throws InvalidCastException.
    /// Nothing checks it for null, so a null handler fails with NullReferenceException on the first
    /// call.
    /// </summary>
    readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;
    /// <summary>
    /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, which compiles
    /// only while NewProxy's signature stays compatible with that delegate type.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
      return NewProxy;
    }

    /// <summary>
    /// Factory entry point that wraps the constructor and returns the instance typed as
    /// IServiceProxy.
    /// </summary>
    public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
    {
      return new IOrderConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
    }

    public IOrderConfigurationServiceAsyncProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
    {
      this._workFunc = workFunc;
      this._workAsyncFunc = workAsyncFunc;
    }

    /// <summary>
    /// AllowNull = true on searchText marks it as the one parameter in this contract annotated as
    /// nullable; a null value is placed into the ActionParameterInfo as it is.
    /// </summary>
    public async Task<ExchangeCollection> SearchOrderDefinitionsAsync([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options)
    {
      // The action URIs follow one pattern: contract namespace plus interface name plus the
      // operation name without its Async suffix, and the response URI appends "Response". Here
      // SearchOrderDefinitionsAsync maps to .../IOrderConfigurationService/SearchOrderDefinitions
      // and .../SearchOrderDefinitionsResponse. The parameter array lists the arguments in
      // signature order with their declared types, not their runtime types.
      ActionInfo actionInfo = new ActionInfo("SearchOrderDefinitionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/SearchOrderDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/SearchOrderDefinitionsResponse", new ActionParameterInfo[2]{new ActionParameterInfo("searchText", typeof (string), (object) searchText), new ActionParameterInfo("options", typeof (ServiceQueryOptions), (object) options)}, typeof (ExchangeCollection), (object) null);
      // ConfigureAwait(false) lets the continuation, and with it the cast, run without returning
      // to the caller's synchronization context. Exceptions raised by the handler surface through
      // the returned task unchanged.
      return (ExchangeCollection) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<ExchangeCollection> GetOrderDefinitionsAsync(ServiceQueryOptions options)
    {
      ActionInfo actionInfo = new ActionInfo("GetOrderDefinitionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderDefinitionsResponse", new ActionParameterInfo[1]{new ActionParameterInfo("options", typeof (ServiceQueryOptions), (object) options)}, typeof (ExchangeCollection), (object) null);
      return (ExchangeCollection) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// The HiXClassId annotation stays on the method signature only; the ActionInfo carries just
    /// the reference value and its declared type HiXObjectReference.
    /// </summary>
    public async Task<ExchangeObject> GetOrderDefinitionAsync([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference objectId, ServiceViewOptions options)
    {
      ActionInfo actionInfo = new ActionInfo("GetOrderDefinitionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderDefinitionResponse", new ActionParameterInfo[2]{new ActionParameterInfo("objectId", typeof (HiXObjectReference), (object) objectId), new ActionParameterInfo("options", typeof (ServiceViewOptions), (object) options)}, typeof (ExchangeObject), (object) null);
      return (ExchangeObject) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<ExchangeObject> GetOrderCategoryAsync([HiXClassId("ORDERCOM_ORDCAT")] HiXObjectReference objectId, ServiceViewOptions options)
    {
      ActionInfo actionInfo = new ActionInfo("GetOrderCategoryAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderCategory", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderCategoryResponse", new ActionParameterInfo[2]{new ActionParameterInfo("objectId", typeof (HiXObjectReference), (object) objectId), new ActionParameterInfo("options", typeof (ServiceViewOptions), (object) options)}, typeof (ExchangeObject), (object) null);
      return (ExchangeObject) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Same shape as GetOrderDefinitionsAsync: a single options argument, so the parameter array
    /// has exactly one entry.
    /// </summary>
    public async Task<ExchangeCollection> GetOrderCategoriesAsync(ServiceQueryOptions options)
    {
      ActionInfo actionInfo = new ActionInfo("GetOrderCategoriesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderCategories", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderCategoriesResponse", new ActionParameterInfo[1]{new ActionParameterInfo("options", typeof (ServiceQueryOptions), (object) options)}, typeof (ExchangeCollection), (object) null);
      return (ExchangeCollection) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// The ActionParameterInfo names repeat the C# parameter names, orderFieldsId and
    /// serviceViewOptions here, as string literals, so renaming a parameter also means changing its
    /// literal or the described call no longer matches the signature.
    /// </summary>
    public async Task<ExchangeObject> GetOrderFieldsAsync([HiXClassId("ORDERCOM_FIELDS")] HiXObjectReference orderFieldsId, ServiceViewOptions serviceViewOptions)
    {
      ActionInfo actionInfo = new ActionInfo("GetOrderFieldsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderFields", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderFieldsResponse", new ActionParameterInfo[2]{new ActionParameterInfo("orderFieldsId", typeof (HiXObjectReference), (object) orderFieldsId), new ActionParameterInfo("serviceViewOptions", typeof (ServiceViewOptions), (object) serviceViewOptions)}, typeof (ExchangeObject), (object) null);
      return (ExchangeObject) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Pairs an object reference with query options and expects a collection, unlike the
    /// single-object getters, which pair a reference with view options.
    /// </summary>
    public async Task<ExchangeCollection> GetRecurrencePatternDefinitionsAsync([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference orderDefinitionId, ServiceQueryOptions options)
    {
      ActionInfo actionInfo = new ActionInfo("GetRecurrencePatternDefinitionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetRecurrencePatternDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetRecurrencePatternDefinitionsResponse", new ActionParameterInfo[2]{new ActionParameterInfo("orderDefinitionId", typeof (HiXObjectReference), (object) orderDefinitionId), new ActionParameterInfo("options", typeof (ServiceQueryOptions), (object) options)}, typeof (ExchangeCollection), (object) null);
      return (ExchangeCollection) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// The reference argument is named status, and that name is what the ActionInfo records for it.
    /// </summary>
    public async Task<ExchangeObject> GetOrderStatusAsync([HiXClassId("ORDERCOM_ORDSTAT")] HiXObjectReference status, ServiceViewOptions options)
    {
      ActionInfo actionInfo = new ActionInfo("GetOrderStatusAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderStatus", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetOrderStatusResponse", new ActionParameterInfo[2]{new ActionParameterInfo("status", typeof (HiXObjectReference), (object) status), new ActionParameterInfo("options", typeof (ServiceViewOptions), (object) options)}, typeof (ExchangeObject), (object) null);
      return (ExchangeObject) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<ExchangeCollection> GetGlobalActionsAsync(ServiceQueryOptions options)
    {
      ActionInfo actionInfo = new ActionInfo("GetGlobalActionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetGlobalActions", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetGlobalActionsResponse", new ActionParameterInfo[1]{new ActionParameterInfo("options", typeof (ServiceQueryOptions), (object) options)}, typeof (ExchangeCollection), (object) null);
      return (ExchangeCollection) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns ExchangeObject, so the handler must yield a single object for this action, not the
    /// collection GetGlobalActionsAsync expects.
    /// </summary>
    public async Task<ExchangeObject> GetGlobalActionAsync([HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference objectId, ServiceViewOptions options)
    {
      ActionInfo actionInfo = new ActionInfo("GetGlobalActionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetGlobalAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetGlobalActionResponse", new ActionParameterInfo[2]{new ActionParameterInfo("objectId", typeof (HiXObjectReference), (object) objectId), new ActionParameterInfo("options", typeof (ServiceViewOptions), (object) options)}, typeof (ExchangeObject), (object) null);
      return (ExchangeObject) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// The only three-argument call. layoutId is a plain string without AllowNull, unlike
    /// searchText, and the array keeps the order layoutId, viewDefinitionId, options, matching the
    /// signature.
    /// </summary>
    public async Task<ExchangeCollection> GetMyActiveReportsForLayoutAsync(string layoutId, [HiXClassId("ORDERCOM_ZOEKVRG")] HiXObjectReference viewDefinitionId, ServiceQueryOptions options)
    {
      ActionInfo actionInfo = new ActionInfo("GetMyActiveReportsForLayoutAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetMyActiveReportsForLayout", "http://schemas.zenrenor.com/platformservices/servicecontract/IOrderConfigurationService/GetMyActiveReportsForLayoutResponse", new ActionParameterInfo[3]{new ActionParameterInfo("layoutId", typeof (string), (object) layoutId), new ActionParameterInfo("viewDefinitionId", typeof (HiXObjectReference), (object) viewDefinitionId), new ActionParameterInfo("options", typeof (ServiceQueryOptions), (object) options)}, typeof (ExchangeCollection), (object) null);
      return (ExchangeCollection) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
    }
  }
}
