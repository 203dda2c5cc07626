/*
 * Client-side IMeasurementSessionService whose three session lookups each describe themselves as
 * an ActionInfo. They pass it to the synchronous work delegate captured at construction and return
 * the result cast to ExchangeObject. The factory pair NewProxy and NewProxyDelegate lets the owner
 * of the work delegates create instances through CreateServiceProxyDelegate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  public sealed class IMeasurementSessionServiceProxy : IMeasurementSessionService, IServiceProxy
  {
    /// <summary>
    /// Runs each lookup; a null result reaches the caller as a null ExchangeObject, while an object
    /// of another type throws InvalidCastException.
    /// </summary>
    private readonly Func<ActionInfo, object> _workFunc;

    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
      // This method-group conversion requires NewProxy's parameters and IServiceProxy return type
      // to match CreateServiceProxyDelegate.
      return (CreateServiceProxyDelegate)NewProxy;
    }

    public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      return new IMeasurementSessionServiceProxy(workFunc, workAsyncFunc);
    }

    public IMeasurementSessionServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      _workFunc = workFunc;
      _workAsyncFunc = workAsyncFunc;
    }

    public ExchangeObject GetSessionByBedLocation([HiXClassId(ClassId = "METINGEN_BEDLOCAT")] HiXObjectReference bedLocation, ServiceViewOptions options)
    {
      // bedLocation and options go into the array in signature order, each with its declared type,
      // so the receiving side can match them by name.
      ActionInfo actionInfo = new ActionInfo("GetSessionByBedLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementSessionService/GetSessionByBedLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementSessionService/GetSessionByBedLocationResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo("bedLocation", typeof(HiXObjectReference), bedLocation),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)_workFunc(actionInfo);
    }

    public ExchangeObject GetSessionByDataObject([DisableHiXClassIdValidation] HiXObjectReference dataObject, ServiceViewOptions options)
    {
      // dataObject is marked DisableHiXClassIdValidation rather than naming a class id, but it is
      // forwarded exactly like bedLocation above.
      ActionInfo actionInfo = new ActionInfo("GetSessionByDataObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementSessionService/GetSessionByDataObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementSessionService/GetSessionByDataObjectResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo("dataObject", typeof(HiXObjectReference), dataObject),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)_workFunc(actionInfo);
    }

    public ExchangeObject GetSessionForPatient(ServiceViewOptions options)
    {
      // Only the view options are sent, so the ActionInfo carries no patient argument of its own.
      ActionInfo actionInfo = new ActionInfo("GetSessionForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementSessionService/GetSessionForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementSessionService/GetSessionForPatientResponse", new ActionParameterInfo[1]
      {
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)_workFunc(actionInfo);
    }
  }
}
