/*
 * Client-side IPatientMeasurementsService with two tabular queries. They differ only in operation
 * name, action strings and the class id attribute on the template parameter. Each lists template,
 * dataObject and options in signature order in an ActionInfo. It then runs that through the
 * synchronous work delegate captured by the constructor and casts the result to
 * ExchangeCollection.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  public sealed class IPatientMeasurementsServiceProxy : IPatientMeasurementsService, IServiceProxy
  {
    /// <summary>
    /// Executes both queries; the object it returns must be an ExchangeCollection or null, or the
    /// cast throws InvalidCastException.
    /// </summary>
    private readonly Func<ActionInfo, object> _workFunc;

    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
      return (CreateServiceProxyDelegate)NewProxy;
    }

    /// <summary>
    /// Static factory matching CreateServiceProxyDelegate; NewProxyDelegate hands it out as that
    /// delegate type.
    /// </summary>
    public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      return new IPatientMeasurementsServiceProxy(workFunc, workAsyncFunc);
    }

    public IPatientMeasurementsServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      _workFunc = workFunc;
      _workAsyncFunc = workAsyncFunc;
    }

    public ExchangeCollection GetTabularMeasurementsByCombinedTemplate([HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference template, [DisableHiXClassIdValidation] HiXObjectReference dataObject, ServiceQueryOptions options)
    {
      // Both references are recorded with type HiXObjectReference, and their parameter attributes
      // are not carried in the entries.
      ActionInfo actionInfo = new ActionInfo("GetTabularMeasurementsByCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMeasurementsService/GetTabularMeasurementsByCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMeasurementsService/GetTabularMeasurementsByCombinedTemplateResponse", new ActionParameterInfo[3]
      {
        new ActionParameterInfo("template", typeof(HiXObjectReference), template),
        new ActionParameterInfo("dataObject", typeof(HiXObjectReference), dataObject),
        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
      }, typeof(ExchangeCollection), null);
      // A null from the delegate passes through this reference cast unchanged.
      return (ExchangeCollection)_workFunc(actionInfo);
    }

    public ExchangeCollection GetTabularMeasurementsByMeasurementTemplate([HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference template, [DisableHiXClassIdValidation] HiXObjectReference dataObject, ServiceQueryOptions options)
    {
      // This has the same shape as the combined-template query, with only the operation name and
      // action strings changed.
      ActionInfo actionInfo = new ActionInfo("GetTabularMeasurementsByMeasurementTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMeasurementsService/GetTabularMeasurementsByMeasurementTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMeasurementsService/GetTabularMeasurementsByMeasurementTemplateResponse", new ActionParameterInfo[3]
      {
        new ActionParameterInfo("template", typeof(HiXObjectReference), template),
        new ActionParameterInfo("dataObject", typeof(HiXObjectReference), dataObject),
        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
      }, typeof(ExchangeCollection), null);
      return (ExchangeCollection)_workFunc(actionInfo);
    }
  }
}
