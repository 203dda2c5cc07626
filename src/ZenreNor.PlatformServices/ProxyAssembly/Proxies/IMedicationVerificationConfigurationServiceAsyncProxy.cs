/*
 * Implements the asynchronous medication verification configuration contract without any call
 * logic of its own. Each method turns its call into an ActionInfo holding the method name, the
 * request and response action URIs, its arguments and its return type. It hands that ActionInfo to
 * the asynchronous work delegate given at construction, then casts whatever object comes back to
 * the declared return type. The static factory members let generic code build the proxy from the
 * pair of delegates.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

#pragma warning disable 1591

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  public sealed class IMedicationVerificationConfigurationServiceAsyncProxy : IMedicationVerificationConfigurationServiceAsync, IServiceProxy
  {
    /// <summary>
    /// Supplied together with the asynchronous delegate through NewProxy or the constructor.
    /// </summary>
    private readonly Func<ActionInfo, object> _workFunc;
    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

    /// <summary>
    /// Wraps NewProxy as a CreateServiceProxyDelegate, so a factory can build this proxy from two
    /// work delegates without naming the class.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
      return new CreateServiceProxyDelegate(NewProxy);
    }

    public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      return new IMedicationVerificationConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
    }

    public IMedicationVerificationConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      this._workFunc = workFunc;
      this._workAsyncFunc = workAsyncFunc;
    }

    public async Task<ExchangeCollection> GetVerificationTypesAsync(ServiceQueryOptions options)
    {
      // Arguments go into the parameter array under their declared names and types, in signature
      // order. The final argument is null for this object-returning call.
      ActionInfo _actionInfo = new ActionInfo("GetVerificationTypesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationConfigurationService/GetVerificationTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationConfigurationService/GetVerificationTypesResponse", new ActionParameterInfo[1]{ new ActionParameterInfo("options", typeof (ServiceQueryOptions), (object) options)}, typeof (ExchangeCollection), (object) null);
      object _result = await this._workAsyncFunc(_actionInfo).ConfigureAwait(false);
      // A null result passes through as null. A non-null object of another type throws
      // InvalidCastException.
      return (ExchangeCollection) _result;
    }

    public async Task<ExchangeCollection> SearchMedicinesAsync(string searchText, ServiceQueryOptions options)
    {
      ActionInfo _actionInfo = new ActionInfo("SearchMedicinesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationConfigurationService/SearchMedicines", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationConfigurationService/SearchMedicinesResponse", new ActionParameterInfo[2]{ new ActionParameterInfo("searchText", typeof (string), (object) searchText), new ActionParameterInfo("options", typeof (ServiceQueryOptions), (object) options)}, typeof (ExchangeCollection), (object) null);
      object _result = await this._workAsyncFunc(_actionInfo).ConfigureAwait(false);
      return (ExchangeCollection) _result;
    }
  }
}
