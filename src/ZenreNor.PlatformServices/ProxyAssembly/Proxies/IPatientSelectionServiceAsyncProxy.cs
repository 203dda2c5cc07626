/*
 * Turns each call on the patient-selection async contract into an ActionInfo, then awaits the
 * asynchronous work function given at construction and casts the object it returns. The ActionInfo
 * holds the operation name, its request and reply action strings, the arguments with their
 * declared types, the return type and a fallback value. The class keeps no state beyond the two
 * functions passed in. NewProxyDelegate exposes NewProxy so proxies can be created through
 * CreateServiceProxyDelegate.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  #region Usings

  using System;
  using System.Threading.Tasks;
  using ZenreNor.PlatformServices.Shared.Protocol;
  using ZenreNor.PlatformServices.Shared.Utilities;

  // Types defined in this assembly.
  using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

  // Types defined in other assemblies.
  using ZenreNor.PlatformServices.Authentication.Contracts;
  // ReSharper disable RedundantUsingDirective
  using ZenreNor.PlatformServices.Shared;
  using ZenreNor.PlatformServices.Shared.Utilities;
  // ReSharper restore RedundantUsingDirective

  #endregion

  public sealed class IPatientSelectionServiceAsyncProxy : IPatientSelectionServiceAsync, IServiceProxy
  {
    /// <summary>
    /// The method group NewProxy converts to CreateServiceProxyDelegate, so that delegate's
    /// signature has to keep matching NewProxy's two function parameters and IServiceProxy result.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

    private readonly Func<ActionInfo, object> _workFunc;
    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

    public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      return new IPatientSelectionServiceAsyncProxy(workFunc , workAsyncFunc);
    }

    public IPatientSelectionServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
        _workFunc = workFunc;
        _workAsyncFunc = workAsyncFunc;
    }


    public async Task<ExchangeCollection> GetMyPatientSelectionsAsync(
      ServiceQueryOptions options
      )
    {
      var actionInfo = new ActionInfo(
        "GetMyPatientSelectionsAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientSelectionService/GetMyPatientSelections",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientSelectionService/GetMyPatientSelectionsResponse",
        new[]
        {
          new ActionParameterInfo(
            "options",
            typeof(ServiceQueryOptions),
            options
          )
        },
        typeof(ExchangeCollection),
        null
        );

      // The reference cast passes a null result through as null, while an object of another type
      // throws InvalidCastException; ConfigureAwait(false) is enough here because nothing after
      // the await needs the caller's context.
      return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<ExchangeObject> GetMyLastSelectedPatientSelectionAsync(
      ServiceViewOptions options
      )
    {
      var actionInfo = new ActionInfo(
        "GetMyLastSelectedPatientSelectionAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientSelectionService/GetMyLastSelectedPatientSelection",
        "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientSelectionService/GetMyLastSelectedPatientSelectionResponse",
        new[]
        {
          new ActionParameterInfo(
            "options",
            typeof(ServiceViewOptions),
            options
          )
        },
        typeof(ExchangeObject),
        null
        );

      return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }
  }
}
