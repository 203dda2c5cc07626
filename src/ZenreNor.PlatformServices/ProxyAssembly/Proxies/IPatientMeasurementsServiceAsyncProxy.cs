/*
 * Implements the asynchronous patient-measurements contract by forwarding each call, described as
 * an ActionInfo, to a delegate stored at construction. NewProxyDelegate hands out NewProxy, and
 * NewProxy constructs the proxy around the two supplied delegates. Both query methods take a
 * template reference, a data-object reference and query options, and both return an
 * ExchangeCollection cast from the delegate's result. The two methods differ only in their names,
 * action URIs and the class id attribute on the template.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  /// <summary>
  /// Holds nothing but the two delegates, so instances can be created per call site without shared
  /// state.
  /// </summary>
  public sealed class IPatientMeasurementsServiceAsyncProxy : Measurements.Contracts.IPatientMeasurementsServiceAsync, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
  {
    private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
    /// <summary>
    /// Awaited by both query methods. Its result must be an ExchangeCollection or null, otherwise
    /// the cast throws InvalidCastException.
    /// </summary>
    private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

    public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
    {
      // Depends on NewProxy matching CreateServiceProxyDelegate's signature.
      return NewProxy;
    }

    public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
    {
      return new IPatientMeasurementsServiceAsyncProxy(workFunc, workAsyncFunc);
    }

    public IPatientMeasurementsServiceAsyncProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
    {
      // Stored as given with no null check, so a null asynchronous delegate fails only when a
      // query is invoked.
      _workFunc = workFunc;
      _workAsyncFunc = workAsyncFunc;
    }

    public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetTabularMeasurementsByCombinedTemplateAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("METINGEN_SJABVERZ")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference template, [ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidation] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dataObject, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // Three entries, in declaration order: template, dataObject, options. Each entry names its
      // C# parameter as a string and records its declared type, so renaming a parameter requires
      // updating the matching string here.
      var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetTabularMeasurementsByCombinedTemplateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMeasurementsService/GetTabularMeasurementsByCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMeasurementsService/GetTabularMeasurementsByCombinedTemplateResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{ new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("template", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), template),  new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("dataObject", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dataObject),  new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
      // A null result passes through the reference cast as null, and the continuation is not
      // marshalled back to the caller's synchronization context.
      return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetTabularMeasurementsByMeasurementTemplateAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("METINGEN_PARSJABL")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference template, [ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidation] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dataObject, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
    {
      // Same parameter list, ordering and return handling as the combined-template query. Only the
      // method name, the action and response URIs, and the HiXClassId on template differ.
      var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetTabularMeasurementsByMeasurementTemplateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMeasurementsService/GetTabularMeasurementsByMeasurementTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMeasurementsService/GetTabularMeasurementsByMeasurementTemplateResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{ new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("template", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), template),  new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("dataObject", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dataObject),  new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
      // Cast and ConfigureAwait behave exactly as in the combined-template query above.
      return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }
  }
}
