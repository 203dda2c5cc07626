/*
 * Implements the asynchronous diagnosis service contract on the client side. Its one operation
 * builds an ActionInfo for the synchronous contract's GetDiagnosesForPatient action and awaits the
 * injected asynchronous work delegate. The awaited object is cast to ExchangeCollection and
 * returned through the task. Instances come from NewProxy, which NewProxyDelegate exposes as a
 * CreateServiceProxyDelegate.
 */
using System; using System.CodeDom.Compiler; using System.Collections.Generic; using System.ServiceModel; using System.Threading; using System.Threading.Tasks; using ZenreNor.PlatformServices.DCR.Contracts; using ZenreNor.PlatformServices.Shared.Contracts; using ZenreNor.PlatformServices.Shared.Protocol; using ZenreNor.PlatformServices.Shared.Services; using ZenreNor.PlatformServices.Shared.Utilities; using ServiceKnownTypeAttribute = ZenreNor.PlatformServices.Shared.Utilities.ServiceKnownTypeAttribute; namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies { 
/// <summary>
/// Service for performing diagnosis registrations and transferring data between patient record and diagnosis registrations through Diagnosis and Care Registration (DCR).
/// </summary>
[CodeGenerated(generator: HiX.CodeGeneration.Version.GeneratorName, version: HiX.CodeGeneration.Version.Number)][ServiceKnownType(typeof(UnitOfTimeCode))]
public sealed 
     class IDiagnosisServiceAsyncProxy : IDiagnosisServiceAsync, IServiceProxy 
    
{ 
  /// <summary>
  /// Stores both delegates unchecked; the asynchronous one is what GetDiagnosesForPatientAsync
  /// awaits.
  /// </summary>
  public IDiagnosisServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) 
 { 
 this._workFunc = workFunc; 
 this._workAsyncFunc = workAsyncFunc; 
 } 
  public static CreateServiceProxyDelegate NewProxyDelegate() 
 { 
 return NewProxy; 
 } 
  public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) 
 { 
 return new IDiagnosisServiceAsyncProxy(workFunc, workAsyncFunc); 
 } 


private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo,object> _workFunc;
/// <summary>
/// Awaited by GetDiagnosesForPatientAsync. A faulted task rethrows its exception at the await, and
/// a null task makes the await throw NullReferenceException.
/// </summary>
private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo,System.Threading.Tasks.Task<object>> _workAsyncFunc;
/// <summary>
/// ServicePort names IDiagnosisService, not the async interface this class implements, which ties
/// the method to the synchronous contract.
/// </summary>
[ZenreNor.PlatformServices.Shared.Services.ServicePort(type=typeof(ZenreNor.PlatformServices.DCR.Contracts.IDiagnosisService))]
public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetDiagnosesForPatientAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
{
// The operation name keeps the Async suffix, but both action URIs use GetDiagnosesForPatient
// without it, so the request and response actions are those of the synchronous operation.
var actionInfo=new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetDiagnosesForPatientAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IDiagnosisService/GetDiagnosesForPatient","http://schemas.zenrenor.com/platformservices/servicecontract/IDiagnosisService/GetDiagnosesForPatientResponse",new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options",typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions),options)},typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),null);
// ConfigureAwait(false) lets the continuation, including the cast, run without returning to the
// caller's synchronization context; a result of another type faults the returned task with
// InvalidCastException.
return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);}

 } }
