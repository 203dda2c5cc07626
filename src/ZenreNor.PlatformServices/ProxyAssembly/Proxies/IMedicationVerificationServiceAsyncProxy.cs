/*
 * Implements the asynchronous medication verification contract, covering both reads and an add.
 * Each method records its name, request and response action URIs, named and typed arguments and
 * return type in an ActionInfo. It passes that ActionInfo to the asynchronous work delegate and
 * casts the awaited object to the method's return type. The two constructor delegates are stored
 * read-only. The static members expose construction as a CreateServiceProxyDelegate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

#pragma warning disable 1591

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  public sealed class IMedicationVerificationServiceAsyncProxy : IMedicationVerificationServiceAsync, IServiceProxy
  {
    private readonly Func<ActionInfo, object> _workFunc;
    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

    /// <summary>
    /// Lets a generic factory create this proxy from the same two delegates that NewProxy takes.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
      return new CreateServiceProxyDelegate(NewProxy);
    }

    public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      return new IMedicationVerificationServiceAsyncProxy(workFunc, workAsyncFunc);
    }

    public IMedicationVerificationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      this._workFunc = workFunc;
      this._workAsyncFunc = workAsyncFunc;
    }

    public async Task<ExchangeObject> GetLastVerifiedRecipeAsync([HiXClassId("MEDICAT_VERFTYPE")] HiXCollectionReference verificationTypeIds, ServiceQueryOptions options)
    {
      // The verification type references and query options are sent as two named parameters, in
      // the same order as the method signature.
      ActionInfo _actionInfo = new ActionInfo("GetLastVerifiedRecipeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationService/GetLastVerifiedRecipe", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationService/GetLastVerifiedRecipeResponse", new ActionParameterInfo[2]{ new ActionParameterInfo("verificationTypeIds", typeof (HiXCollectionReference), (object) verificationTypeIds), new ActionParameterInfo("options", typeof (ServiceQueryOptions), (object) options)}, typeof (ExchangeObject), (object) null);
      object _result = await this._workAsyncFunc(_actionInfo).ConfigureAwait(false);
      return (ExchangeObject) _result;
    }

    public async Task<ExchangeObject> GetPatientVerificationAsync(ServiceViewOptions options)
    {
      // This call takes ServiceViewOptions rather than query options, and records it under that
      // type.
      ActionInfo _actionInfo = new ActionInfo("GetPatientVerificationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationService/GetPatientVerification", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationService/GetPatientVerificationResponse", new ActionParameterInfo[1]{ new ActionParameterInfo("options", typeof (ServiceViewOptions), (object) options)}, typeof (ExchangeObject), (object) null);
      // ConfigureAwait(false) means the cast that follows does not have to resume on the caller's
      // synchronization context.
      object _result = await this._workAsyncFunc(_actionInfo).ConfigureAwait(false);
      return (ExchangeObject) _result;
    }

    public async Task<bool> AddPatientVerificationAsync(PostValues postValues, ServiceViewOptions viewOptions)
    {
      // The final argument is false here, where the object-returning calls pass null, in line with
      // the bool return type.
      ActionInfo _actionInfo = new ActionInfo("AddPatientVerificationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationService/AddPatientVerification", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationVerificationService/AddPatientVerificationResponse", new ActionParameterInfo[2]{ new ActionParameterInfo("postValues", typeof (PostValues), (object) postValues), new ActionParameterInfo("viewOptions", typeof (ServiceViewOptions), (object) viewOptions)}, typeof (bool), (object) false);
      object _result = await this._workAsyncFunc(_actionInfo).ConfigureAwait(false);
      // This is an unboxing cast: a null result throws NullReferenceException, and a boxed value
      // of any type other than bool throws InvalidCastException.
      return (bool) _result;
    }
  }
}
