/*
 * Implements the routing service contract as a pass-through. Each contract method packs its own
 * name, two action URI literals, an ordered array of named, typed arguments and the expected
 * result type into an ActionInfo. It hands that to the synchronous work delegate supplied at
 * construction and casts the returned object back to the contract's return type. The two delegates
 * are the only state and are fixed once in the constructor. NewProxyDelegate and NewProxy let code
 * obtain instances through CreateServiceProxyDelegate without naming this class. No contract
 * method does any work locally, so results and exceptions come from the delegate.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  /// <summary>
  /// Holds no state beyond the two readonly delegates; each call builds a fresh ActionInfo and
  /// argument array, so calls share nothing but those delegates.
  /// </summary>
  public sealed class IRoutingServiceProxy : ZenreNor.PlatformServices.Routing.Contracts.IRoutingService, IServiceProxy
  {
    /// <summary>
    /// Receives the ActionInfo for each contract call and returns the untyped result; if this is
    /// null, that only shows when a contract method runs, because invoking it then throws
    /// NullReferenceException.
    /// </summary>
    private readonly Func<ActionInfo, object> _workFunc;
    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

    /// <summary>
    /// Returns a delegate bound to the static NewProxy, so code holding only a
    /// CreateServiceProxyDelegate can create instances later without referencing this class.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
      return new CreateServiceProxyDelegate(IRoutingServiceProxy.NewProxy);
    }

    /// <summary>
    /// Does the same as the public constructor but is typed as IServiceProxy so its signature fits
    /// CreateServiceProxyDelegate; to reach the contract methods, the result has to be cast to
    /// IRoutingService.
    /// </summary>
    public static IServiceProxy NewProxy(
      Func<ActionInfo, object> workFunc,
      Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      return (IServiceProxy) new IRoutingServiceProxy(workFunc, workAsyncFunc);
    }

    public IRoutingServiceProxy(
      Func<ActionInfo, object> workFunc,
      Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      // Neither delegate is checked here, and since the fields are readonly they cannot be
      // replaced after construction.
      this._workFunc = workFunc;
      this._workAsyncFunc = workAsyncFunc;
    }

    /// <summary>
    /// Every method below follows the same shape. The nameof operator keeps the action name and
    /// parameter names in step with renames. The argument array follows the signature order. The
    /// result type passed in matches the cast applied to the delegate's return value.
    /// </summary>
    public ExchangeCollection GetPatientContactAddresses(ServiceQueryOptions options)
    {
      // If the delegate returns an object this cast cannot convert to ExchangeCollection,
      // InvalidCastException is thrown here, after the delegate's work has already finished.
      return (ExchangeCollection) this._workFunc(new ActionInfo(nameof (GetPatientContactAddresses), "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetPatientContactAddresses", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetPatientContactAddressesResponse", new ActionParameterInfo[1]
      {
        new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
      }, typeof (ExchangeCollection), (object) null));
    }

    /// <summary>
    /// The proxy does not enforce the HiXClassId attribute; patientContactAddressId is placed into
    /// the argument array as given.
    /// </summary>
    public ExchangeObject GetPatientContactAddress(
      [HiXClassId("ROUTEER_RADRES")] HiXObjectReference patientContactAddressId,
      ServiceViewOptions options)
    {
      // The array length of 2 matches the two parameters, and the entries are positional, so
      // adding a contract parameter means adding an entry here in the same position.
      return (ExchangeObject) this._workFunc(new ActionInfo(nameof (GetPatientContactAddress), "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetPatientContactAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetPatientContactAddressResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo(nameof (patientContactAddressId), typeof (HiXObjectReference), (object) patientContactAddressId),
        new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
      }, typeof (ExchangeObject), (object) null));
    }

    /// <summary>
    /// The proxy neither inspects nor validates postValues; it is forwarded as the middle of three
    /// arguments.
    /// </summary>
    public ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientContactAddresses(
      [HiXClassId("ROUTEER_RADRES")] HiXObjectReference patientContactAddressId,
      PostValues postValues,
      ServiceViewOptions options)
    {
      // The closed generic type ExchangeObjectWithStatus<PostObjectStatus> is passed as the result
      // type and must agree with the cast on the returned object.
      return (ExchangeObjectWithStatus<PostObjectStatus>) this._workFunc(new ActionInfo(nameof (UpdatePatientContactAddresses), "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdatePatientContactAddresses", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdatePatientContactAddressesResponse", new ActionParameterInfo[3]
      {
        new ActionParameterInfo(nameof (patientContactAddressId), typeof (HiXObjectReference), (object) patientContactAddressId),
        new ActionParameterInfo(nameof (postValues), typeof (PostValues), (object) postValues),
        new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
      }, typeof (ExchangeObjectWithStatus<PostObjectStatus>), (object) null));
    }

    /// <summary>
    /// Whatever AllowNull and DisableHiXClassIdValidation govern, the proxy applies neither; a null
    /// contactId is placed in the array like any other value.
    /// </summary>
    public ExchangeCollection GetContactRoutingAddresses(
      [HiXParameter(AllowNull = true), DisableHiXClassIdValidation] HiXObjectReference contactId,
      ServiceQueryOptions options)
    {
      return (ExchangeCollection) this._workFunc(new ActionInfo(nameof (GetContactRoutingAddresses), "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetContactRoutingAddresses", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetContactRoutingAddressesResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo(nameof (contactId), typeof (HiXObjectReference), (object) contactId),
        new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
      }, typeof (ExchangeCollection), (object) null));
    }

    /// <summary>
    /// For example, calling this with contactId = null, a reference r and options o yields three
    /// entries in this order: (contactId, HiXObjectReference, null), (routingAddressId,
    /// HiXObjectReference, r), (options, ServiceViewOptions, o).
    /// </summary>
    public ExchangeObject GetContactRoutingAddress(
      [HiXParameter(AllowNull = true), DisableHiXClassIdValidation] HiXObjectReference contactId,
      [HiXClassId("ROUTEER_RADRES")] HiXObjectReference routingAddressId,
      ServiceViewOptions options)
    {
      return (ExchangeObject) this._workFunc(new ActionInfo(nameof (GetContactRoutingAddress), "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetContactRoutingAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetContactRoutingAddressResponse", new ActionParameterInfo[3]
      {
        new ActionParameterInfo(nameof (contactId), typeof (HiXObjectReference), (object) contactId),
        new ActionParameterInfo(nameof (routingAddressId), typeof (HiXObjectReference), (object) routingAddressId),
        new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
      }, typeof (ExchangeObject), (object) null));
    }

    public ExchangeObjectWithStatus<PostObjectStatus> UpdateContactRoutingAddress(
      [HiXParameter(AllowNull = true), DisableHiXClassIdValidation] HiXObjectReference contactId,
      [HiXParameter(AllowNull = true), HiXClassId("ROUTEER_RADRES")] HiXObjectReference routingAddressId,
      PostValues postValues,
      ServiceViewOptions options)
    {
      // Each ActionParameterInfo records the declared parameter type rather than the runtime type
      // of the value, so a null argument still carries its type.
      return (ExchangeObjectWithStatus<PostObjectStatus>) this._workFunc(new ActionInfo(nameof (UpdateContactRoutingAddress), "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdateContactRoutingAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdateContactRoutingAddressResponse", new ActionParameterInfo[4]
      {
        new ActionParameterInfo(nameof (contactId), typeof (HiXObjectReference), (object) contactId),
        new ActionParameterInfo(nameof (routingAddressId), typeof (HiXObjectReference), (object) routingAddressId),
        new ActionParameterInfo(nameof (postValues), typeof (PostValues), (object) postValues),
        new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
      }, typeof (ExchangeObjectWithStatus<PostObjectStatus>), (object) null));
    }

    /// <summary>
    /// Only options is passed; no user identifier appears in the ActionInfo built here.
    /// </summary>
    public ExchangeCollection GetUserRoutingAddresses(ServiceQueryOptions options)
    {
      return (ExchangeCollection) this._workFunc(new ActionInfo(nameof (GetUserRoutingAddresses), "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetUserRoutingAddresses", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetUserRoutingAddressesResponse", new ActionParameterInfo[1]
      {
        new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
      }, typeof (ExchangeCollection), (object) null));
    }

    public ExchangeObject GetUserRoutingAddress(
      [HiXClassId("ROUTEER_RADRES")] HiXObjectReference routingAddressId,
      ServiceViewOptions options)
    {
      return (ExchangeObject) this._workFunc(new ActionInfo(nameof (GetUserRoutingAddress), "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetUserRoutingAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetUserRoutingAddressResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo(nameof (routingAddressId), typeof (HiXObjectReference), (object) routingAddressId),
        new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
      }, typeof (ExchangeObject), (object) null));
    }

    /// <summary>
    /// This has the same shape as UpdateContactRoutingAddress without contactId, so its array has
    /// three entries, starting at routingAddressId.
    /// </summary>
    public ExchangeObjectWithStatus<PostObjectStatus> UpdateUserRoutingAddress(
      [HiXParameter(AllowNull = true), HiXClassId("ROUTEER_RADRES")] HiXObjectReference routingAddressId,
      PostValues postValues,
      ServiceViewOptions options)
    {
      return (ExchangeObjectWithStatus<PostObjectStatus>) this._workFunc(new ActionInfo(nameof (UpdateUserRoutingAddress), "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdateUserRoutingAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdateUserRoutingAddressResponse", new ActionParameterInfo[3]
      {
        new ActionParameterInfo(nameof (routingAddressId), typeof (HiXObjectReference), (object) routingAddressId),
        new ActionParameterInfo(nameof (postValues), typeof (PostValues), (object) postValues),
        new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
      }, typeof (ExchangeObjectWithStatus<PostObjectStatus>), (object) null));
    }

    public ExchangeCollection GetCurrentPatientRoutingAddresses(ServiceQueryOptions options)
    {
      // The second URI is the first with "Response" appended; both are string literals, so
      // renaming the method updates the nameof argument but not these strings.
      return (ExchangeCollection) this._workFunc(new ActionInfo(nameof (GetCurrentPatientRoutingAddresses), "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetCurrentPatientRoutingAddresses", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetCurrentPatientRoutingAddressesResponse", new ActionParameterInfo[1]
      {
        new ActionParameterInfo(nameof (options), typeof (ServiceQueryOptions), (object) options)
      }, typeof (ExchangeCollection), (object) null));
    }

    public ExchangeObject GetCurrentPatientRoutingAddress(
      [HiXClassId("ROUTEER_RADRES")] HiXObjectReference routingAddressId,
      ServiceViewOptions options)
    {
      return (ExchangeObject) this._workFunc(new ActionInfo(nameof (GetCurrentPatientRoutingAddress), "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetCurrentPatientRoutingAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetCurrentPatientRoutingAddressResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo(nameof (routingAddressId), typeof (HiXObjectReference), (object) routingAddressId),
        new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
      }, typeof (ExchangeObject), (object) null));
    }

    public ExchangeObjectWithStatus<PostObjectStatus> UpdateCurrentPatientRoutingAddress(
      [HiXParameter(AllowNull = true), HiXClassId("ROUTEER_RADRES")] HiXObjectReference routingAddressId,
      PostValues postValues,
      ServiceViewOptions options)
    {
      // The null routingAddressId that AllowNull permits is forwarded unchanged as the first of
      // the three entries.
      return (ExchangeObjectWithStatus<PostObjectStatus>) this._workFunc(new ActionInfo(nameof (UpdateCurrentPatientRoutingAddress), "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdateCurrentPatientRoutingAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdateCurrentPatientRoutingAddressResponse", new ActionParameterInfo[3]
      {
        new ActionParameterInfo(nameof (routingAddressId), typeof (HiXObjectReference), (object) routingAddressId),
        new ActionParameterInfo(nameof (postValues), typeof (PostValues), (object) postValues),
        new ActionParameterInfo(nameof (options), typeof (ServiceViewOptions), (object) options)
      }, typeof (ExchangeObjectWithStatus<PostObjectStatus>), (object) null));
    }
  }
}
