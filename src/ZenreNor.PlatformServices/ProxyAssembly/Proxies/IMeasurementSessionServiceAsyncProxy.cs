/*
 * Implements the asynchronous measurement-session contract as a thin proxy. Each method describes
 * the call as an ActionInfo and forwards it to the asynchronous delegate stored at construction.
 * NewProxyDelegate exposes NewProxy as a CreateServiceProxyDelegate; NewProxy calls the
 * constructor, which keeps both delegates in readonly fields. All three lookups return
 * ExchangeObject, cast from the object the delegate produces, so a null result passes through as
 * null.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  /// <summary>
  /// Sealed and stateless apart from the two delegates. It is usable through either the session
  /// contract or IServiceProxy.
  /// </summary>
  public sealed class IMeasurementSessionServiceAsyncProxy : Measurements.Contracts.IMeasurementSessionServiceAsync, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
  {
    private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
    /// <summary>
    /// Awaited by every session lookup. Whatever object it completes with is cast to
    /// ExchangeObject, so another type throws InvalidCastException.
    /// </summary>
    private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

    public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
    {
      // Compiles only while NewProxy's signature matches CreateServiceProxyDelegate.
      return NewProxy;
    }

    public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
    {
      return new IMeasurementSessionServiceAsyncProxy(workFunc, workAsyncFunc);
    }

    public IMeasurementSessionServiceAsyncProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
    {
      // No null checks. A null asynchronous delegate surfaces as NullReferenceException on the
      // first method call.
      _workFunc = workFunc;
      _workAsyncFunc = workAsyncFunc;
    }

    public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetSessionByBedLocationAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("METINGEN_BEDLOCAT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference bedLocation, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
    {
      // Entries repeat the C# parameter names as strings in declaration order and use typeof of
      // the declared types. A null bedLocation is still described as HiXObjectReference.
      var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetSessionByBedLocationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementSessionService/GetSessionByBedLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementSessionService/GetSessionByBedLocationResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{ new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("bedLocation", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), bedLocation),  new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
      return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Unlike bedLocation, dataObject carries DisableHiXClassIdValidation instead of a HiXClassId.
    /// The proxy packs both references identically, so any difference in handling lies outside this
    /// method.
    /// </summary>
    public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetSessionByDataObjectAsync([ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidation] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dataObject, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
    {
      var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetSessionByDataObjectAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementSessionService/GetSessionByDataObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementSessionService/GetSessionByDataObjectResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{ new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("dataObject", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dataObject),  new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
      // ConfigureAwait(false) keeps the continuation off the caller's synchronization context.
      return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetSessionForPatientAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
    {
      // Only the view options are sent. No patient argument is passed, so the ActionInfo has a
      // single entry.
      var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetSessionForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementSessionService/GetSessionForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementSessionService/GetSessionForPatientResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{ new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
      return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }
  }
}
