/*
 * Two proxy classes turn calls on the IInfusionService and IMedicationConfigurationService
 * contracts into descriptive ActionInfo messages and hand them to a delegate that does the real
 * work. The static NewProxyDelegate hands out NewProxy as a factory, and NewProxy builds a proxy
 * around a synchronous and a task-returning work delegate. Each contract method packs its action
 * name, request and response action URIs, an ordered array of named and typed argument values, and
 * the expected return type into one ActionInfo. It then passes that to the synchronous delegate
 * and casts the returned object to the contract's return type. The proxies hold no state beyond
 * the two delegates, so calls need no particular order.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Threading.Tasks;
  using System.Runtime.CompilerServices;
  using ZenreNor.PlatformServices.Medication.Contracts;
  using ZenreNor.PlatformServices.Shared.Protocol;
  using ZenreNor.PlatformServices.Shared.Utilities;
  
  /// <summary>
  /// Implements IInfusionService by forwarding every call through _workFunc. Each method builds a
  /// fresh ActionInfo and keeps nothing between calls, so one instance can serve repeated calls
  /// with no reset step.
  /// </summary>
  public sealed class IInfusionServiceProxy : ZenreNor.PlatformServices.Medication.Contracts.IInfusionService, IServiceProxy
  {
    /// <summary>
    /// Synchronous executor that receives every ActionInfo built by the contract methods below and
    /// returns the untyped result they cast. It is not null-checked anywhere, so a null delegate
    /// surfaces only as a NullReferenceException on the first contract call.
    /// </summary>
    private readonly global::System.Func<ActionInfo, object> _workFunc;
    /// <summary>
    /// Task-returning executor taken from the constructor and kept alongside _workFunc. The
    /// contract methods of this class all go through _workFunc instead.
    /// </summary>
    private readonly global::System.Func<ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
  
    /// <summary>
    /// Returns the NewProxy method group converted to CreateServiceProxyDelegate. NewProxy's
    /// parameter list and IServiceProxy return type must therefore stay compatible with that
    /// delegate type, or this conversion stops compiling.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
      return NewProxy;
    }
  
    /// <summary>
    /// Factory behind NewProxyDelegate; it hands both delegates to the constructor unchanged and
    /// returns the proxy typed as IServiceProxy.
    /// </summary>
    public static IServiceProxy NewProxy(global::System.Func<ActionInfo, object> workFunc, global::System.Func<ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
    {
      return new IInfusionServiceProxy(workFunc, workAsyncFunc);
    }
  
    /// <summary>
    /// Stores both executors as given, with no validation; any null only shows up later when a
    /// contract method calls it.
    /// </summary>
    public IInfusionServiceProxy(global::System.Func<ActionInfo, object> workFunc, global::System.Func<ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
    {
      _workFunc = workFunc;
      _workAsyncFunc = workAsyncFunc;
    }
  
    /// <summary>
    /// The HiXClassId attribute on the parameter is metadata only, because nothing in this method
    /// reads it; the reference travels as a plain argument value.
    /// </summary>
    public bool UndoAdministerAction([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_INFADMACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionId)
    {
      // The parameter array holds one entry named "administerActionId" with declared type
      // HiXObjectReference. The final ActionInfo argument is false here, while the other actions
      // in this file pass null, so keep the literal as it is when editing.
      var actionInfo = new ActionInfo("UndoAdministerAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UndoAdministerAction","http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UndoAdministerActionResponse", new ActionParameterInfo[] { new ActionParameterInfo("administerActionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), administerActionId) }, typeof(bool), false);
      // Unboxing to bool needs the executor to return a boxed bool. A null result throws
      // NullReferenceException and any other type throws InvalidCastException, so no default false
      // is ever returned.
      return ((bool)_workFunc(actionInfo));
    }
  
    /// <summary>
    /// Returns a status-carrying exchange object typed by PostStatus. The id and options reach the
    /// executor only through the ActionInfo built below.
    /// </summary>
    public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Medication.Contracts.PostStatus> ApproveAdministerActionById([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_INFADMACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // Argument entries follow the signature order: administerActionId first, options second. The
      // names are string literals, so renaming a C# parameter does not change the name sent with
      // the value.
      var actionInfo = new ActionInfo("ApproveAdministerActionById", "http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/ApproveAdministerActionById","http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/ApproveAdministerActionByIdResponse", new ActionParameterInfo[] { new ActionParameterInfo("administerActionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), administerActionId), new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Medication.Contracts.PostStatus>), null);
      // A reference-type cast, so a null from the executor passes through as a null result, while
      // an object of another type throws InvalidCastException.
      return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Medication.Contracts.PostStatus>)_workFunc(actionInfo));
    }
  
    /// <summary>
    /// Four lookup keys, each marked HiXParameter(true), plus query options. All of them are
    /// forwarded as-is, including nulls, because the proxy does no checking of its own.
    /// </summary>
    public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetAdministerAction([global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_INFADMACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_DOSISOPTIJD")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] string actionTypeCode, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_INFPRSACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescribeActionId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // Builds five entries in signature order: administerActionId, dosageOnTimeId,
      // actionTypeCode, prescribeActionId and options. Each entry uses the declared parameter type
      // rather than the runtime type of the value, so a null argument still carries its type.
      var actionInfo = new ActionInfo("GetAdministerAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/GetAdministerAction","http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/GetAdministerActionResponse", new ActionParameterInfo[] { new ActionParameterInfo("administerActionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), administerActionId), new ActionParameterInfo("dosageOnTimeId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionTypeCode", typeof(string), actionTypeCode), new ActionParameterInfo("prescribeActionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescribeActionId), new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
      // A null reply from the executor becomes a null ExchangeObject for the caller, with no
      // exception raised.
      return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo));
    }
  
    /// <summary>
    /// Same four keys as GetAdministerAction, plus the list of original element values and the
    /// single updated value, so the executor can compare the old values with the change.
    /// </summary>
    public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject UpdateAdministerActionViewData([global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_INFADMACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_DOSISOPTIJD")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] string actionTypeCode, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_INFPRSACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescribeActionId, global::System.Collections.Generic.List<ZenreNor.PlatformServices.Medication.Contracts.ElementValue> originalValues, ZenreNor.PlatformServices.Medication.Contracts.ElementValue updatedValue, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // Seven entries in signature order. originalValues is sent as the List reference itself, so
      // any change the caller makes to that list before the executor reads it would be seen.
      var actionInfo = new ActionInfo("UpdateAdministerActionViewData", "http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UpdateAdministerActionViewData","http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UpdateAdministerActionViewDataResponse", new ActionParameterInfo[] { new ActionParameterInfo("administerActionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), administerActionId), new ActionParameterInfo("dosageOnTimeId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionTypeCode", typeof(string), actionTypeCode), new ActionParameterInfo("prescribeActionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescribeActionId), new ActionParameterInfo("originalValues", typeof(global::System.Collections.Generic.List<ZenreNor.PlatformServices.Medication.Contracts.ElementValue>), originalValues), new ActionParameterInfo("updatedValue", typeof(ZenreNor.PlatformServices.Medication.Contracts.ElementValue), updatedValue), new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
      // Same cast rules as the other ExchangeObject methods: null passes through and a mismatched
      // type throws.
      return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo));
    }
  
    /// <summary>
    /// Differs from UpdateAdministerActionViewData only in taking one mutations list in place of
    /// originalValues plus updatedValue. Its action name and URIs carry the "2" suffix, so both
    /// variants stay separately addressable.
    /// </summary>
    public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject UpdateAdministerActionViewData2([global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_INFADMACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_DOSISOPTIJD")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] string actionTypeCode, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_INFPRSACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescribeActionId, global::System.Collections.Generic.List<ZenreNor.PlatformServices.Medication.Contracts.ElementValue> mutations, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // Six entries. The fifth, "mutations", replaces the pair of value entries used by the first
      // variant; the key entries and options keep the same positions.
      var actionInfo = new ActionInfo("UpdateAdministerActionViewData2", "http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UpdateAdministerActionViewData2","http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UpdateAdministerActionViewData2Response", new ActionParameterInfo[] { new ActionParameterInfo("administerActionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), administerActionId), new ActionParameterInfo("dosageOnTimeId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionTypeCode", typeof(string), actionTypeCode), new ActionParameterInfo("prescribeActionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescribeActionId), new ActionParameterInfo("mutations", typeof(global::System.Collections.Generic.List<ZenreNor.PlatformServices.Medication.Contracts.ElementValue>), mutations), new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
      // The result is cast to ExchangeObject, as in the first view-data variant, even though the
      // argument shape differs.
      return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo));
    }
  
    /// <summary>
    /// Takes the four keys, a values list, a batchnumber string and options, and returns a
    /// PostStatus-typed result. It has the same shape as AdministerAdministerAction except that it
    /// has no scanTypeId.
    /// </summary>
    public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Medication.Contracts.PostStatus> UpdateAdministerAction([global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_INFADMACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_DOSISOPTIJD")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] string actionTypeCode, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_INFPRSACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescribeActionId, global::System.Collections.Generic.List<ZenreNor.PlatformServices.Medication.Contracts.ElementValue> values, string batchnumber, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // Seven entries in signature order. The literal "batchnumber" is all lower case, matching
      // the C# parameter name exactly; the executor sees only this string, not the C# identifier.
      var actionInfo = new ActionInfo("UpdateAdministerAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UpdateAdministerAction","http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/UpdateAdministerActionResponse", new ActionParameterInfo[] { new ActionParameterInfo("administerActionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), administerActionId), new ActionParameterInfo("dosageOnTimeId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionTypeCode", typeof(string), actionTypeCode), new ActionParameterInfo("prescribeActionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescribeActionId), new ActionParameterInfo("values", typeof(global::System.Collections.Generic.List<ZenreNor.PlatformServices.Medication.Contracts.ElementValue>), values), new ActionParameterInfo("batchnumber", typeof(string), batchnumber), new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Medication.Contracts.PostStatus>), null);
      // Cast to the PostStatus-typed status wrapper; a null reply comes back as null.
      return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Medication.Contracts.PostStatus>)_workFunc(actionInfo));
    }
  
    /// <summary>
    /// The widest call in this class: eight parameters, with scanTypeId carrying its own HiXClassId
    /// attribute and placed just before options.
    /// </summary>
    public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Medication.Contracts.PostStatus> AdministerAdministerAction([global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_INFADMACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_DOSISOPTIJD")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] string actionTypeCode, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(true)] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_INFPRSACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescribeActionId, global::System.Collections.Generic.List<ZenreNor.PlatformServices.Medication.Contracts.ElementValue> values, string batchnumber, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_SCANTYPE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference scanTypeId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // Eight entries. scanTypeId is seventh and options is last, following the signature;
      // reordering parameters in the contract without reordering this array would pair values with
      // different positions than before.
      var actionInfo = new ActionInfo("AdministerAdministerAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/AdministerAdministerAction","http://schemas.zenrenor.com/platformservices/servicecontract/IInfusionService/AdministerAdministerActionResponse", new ActionParameterInfo[] { new ActionParameterInfo("administerActionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), administerActionId), new ActionParameterInfo("dosageOnTimeId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionTypeCode", typeof(string), actionTypeCode), new ActionParameterInfo("prescribeActionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescribeActionId), new ActionParameterInfo("values", typeof(global::System.Collections.Generic.List<ZenreNor.PlatformServices.Medication.Contracts.ElementValue>), values), new ActionParameterInfo("batchnumber", typeof(string), batchnumber), new ActionParameterInfo("scanTypeId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), scanTypeId), new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Medication.Contracts.PostStatus>), null);
      // Same cast as UpdateAdministerAction; both declare the identical return type in their
      // ActionInfo.
      return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Medication.Contracts.PostStatus>)_workFunc(actionInfo));
    }
  }
  
  /// <summary>
  /// Forwards the IMedicationConfigurationService contract through the same
  /// ActionInfo-plus-executor pattern as IInfusionServiceProxy, with its own request and response
  /// action URIs for each method.
  /// </summary>
  public sealed class IMedicationConfigurationServiceProxy : ZenreNor.PlatformServices.Medication.Contracts.IMedicationConfigurationService, IServiceProxy
  {
    /// <summary>
    /// Synchronous executor that every configuration method below calls; like its counterpart in
    /// IInfusionServiceProxy, it is never null-checked.
    /// </summary>
    private readonly global::System.Func<ActionInfo, object> _workFunc;
    /// <summary>
    /// Task-returning executor stored from the constructor next to _workFunc; the methods in this
    /// class call _workFunc.
    /// </summary>
    private readonly global::System.Func<ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
  
    /// <summary>
    /// Converts NewProxy to CreateServiceProxyDelegate, so NewProxy's signature must stay
    /// compatible with that delegate type.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
      return NewProxy;
    }
  
    /// <summary>
    /// Builds an IMedicationConfigurationServiceProxy over the two delegates exactly as supplied.
    /// </summary>
    public static IServiceProxy NewProxy(global::System.Func<ActionInfo, object> workFunc, global::System.Func<ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
    {
      return new IMedicationConfigurationServiceProxy(workFunc, workAsyncFunc);
    }
  
    /// <summary>
    /// Assigns both readonly fields; after construction the proxy cannot be pointed at different
    /// executors.
    /// </summary>
    public IMedicationConfigurationServiceProxy(global::System.Func<ActionInfo, object> workFunc, global::System.Func<ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
    {
      _workFunc = workFunc;
      _workAsyncFunc = workAsyncFunc;
    }
  
    /// <summary>
    /// List query whose only input is ServiceQueryOptions. The single-item lookups in this class
    /// take ServiceViewOptions instead.
    /// </summary>
    public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetPrescriptionTypes(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // One entry named "options", typed ServiceQueryOptions, with ExchangeCollection declared as
      // the expected return type.
      var actionInfo = new ActionInfo("GetPrescriptionTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetPrescriptionTypes","http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetPrescriptionTypesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
      // A null executor reply becomes a null collection rather than an empty one.
      return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo));
    }
  
    /// <summary>
    /// Single-item lookup by a class-tagged reference. The options argument is ServiceViewOptions,
    /// and that type is what the ActionInfo entry records.
    /// </summary>
    public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetPrescriptionType([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_VOORSCHRTP")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescriptionType, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
    {
      // Two entries: prescriptionType, then options. The declared types recorded are
      // HiXObjectReference and ServiceViewOptions.
      var actionInfo = new ActionInfo("GetPrescriptionType", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetPrescriptionType","http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetPrescriptionTypeResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionType", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescriptionType), new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
      return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo));
    }
  
    /// <summary>
    /// Same shape as GetPrescriptionTypes: options in, collection out, under its own action name.
    /// </summary>
    public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetRegistrationTypes(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      var actionInfo = new ActionInfo("GetRegistrationTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetRegistrationTypes","http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetRegistrationTypesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
      return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo));
    }
  
    /// <summary>
    /// Mirrors GetPrescriptionType for registration types, with a different HiXClassId tag and
    /// different parameter and action names.
    /// </summary>
    public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetRegistrationType([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("MEDICAT_REGTYPE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationType, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
    {
      var actionInfo = new ActionInfo("GetRegistrationType", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetRegistrationType","http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetRegistrationTypeResponse", new ActionParameterInfo[] { new ActionParameterInfo("registrationType", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationType), new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
      return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo));
    }
  
    /// <summary>
    /// Identical in parameters and return type to GetRegistrationTypes. Only the action name and
    /// URIs, which carry the "2" suffix, let the executor tell the two apart.
    /// </summary>
    public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetRegistrationTypes2(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // A copy of the GetRegistrationTypes packing except for the names. When one is edited, check
      // whether the other needs the same change.
      var actionInfo = new ActionInfo("GetRegistrationTypes2", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetRegistrationTypes2","http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetRegistrationTypes2Response", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
      return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo));
    }
  
    /// <summary>
    /// Takes a free-text string ahead of the query options. The proxy passes it on without trimming
    /// or null checks, so an empty string and null both reach the executor unchanged.
    /// </summary>
    public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetStandardStopMotivations(string text, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // Two entries in order: "text" typed string, then "options" typed ServiceQueryOptions.
      var actionInfo = new ActionInfo("GetStandardStopMotivations", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetStandardStopMotivations","http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetStandardStopMotivationsResponse", new ActionParameterInfo[] { new ActionParameterInfo("text", typeof(string), text), new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
      // Casts the executor's object to ExchangeCollection; a null passes through and any other
      // type throws InvalidCastException.
      return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo));
    }
  }
}
