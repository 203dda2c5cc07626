/*
 * Implements the primary-care service contract on the client side with no transport logic of its
 * own. Each call becomes an ActionInfo that holds the operation name, its request and response
 * action URIs, one ActionParameterInfo per argument and the expected return type. That descriptor
 * goes to a synchronous work delegate supplied at construction, and whatever comes back is cast to
 * the contract's return type. A host obtains instances through NewProxyDelegate or NewProxy,
 * passing in its own pair of synchronous and asynchronous work delegates.
 */
using System; using System.CodeDom.Compiler; using System.Collections.Generic; using System.ServiceModel; using System.Threading; using System.Threading.Tasks; using ZenreNor.PlatformServices.DCR.Contracts; using ZenreNor.PlatformServices.Shared.Contracts; using ZenreNor.PlatformServices.Shared.Protocol; using ZenreNor.PlatformServices.Shared.Services; using ZenreNor.PlatformServices.Shared.Utilities; using ServiceKnownTypeAttribute = ZenreNor.PlatformServices.Shared.Utilities.ServiceKnownTypeAttribute; namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies { 
/// <summary>
/// Version 5.9 (released Jun 7, 2018): Added the IDcrPrimaryCareService which provides functionality to obtain episodes and attentions for primary care registrations for DCR. This simplifies realizing and maintaining Diagnosis and Care Registration (DCR) SMART apps. With this contract, SMART apps that integrate DCR-data no longer need to know stag tables and code systems for primary care registrations and instead use the PrimaryCareEpisode and the PatientRegistration data types.
/// </summary>
[CodeGenerated(generator: HiX.CodeGeneration.Version.GeneratorName, version: HiX.CodeGeneration.Version.Number)][ServiceKnownType(typeof(UnitOfTimeCode))]
public sealed 
     class IDcrPrimaryCareServiceProxy : IDcrPrimaryCareService, IServiceProxy 
    
{ 
  /// <summary>
  /// Stores both delegates exactly as given without checking them, so a null synchronous delegate
  /// only surfaces as a NullReferenceException on the first operation call.
  /// </summary>
  public IDcrPrimaryCareServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) 
 { 
 this._workFunc = workFunc; 
 this._workAsyncFunc = workAsyncFunc; 
 } 
  /// <summary>
  /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so a caller gets a
  /// factory for this proxy type without reflection.
  /// </summary>
  public static CreateServiceProxyDelegate NewProxyDelegate() 
 { 
 return NewProxy; 
 } 
  public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) 
 { 
 return new IDcrPrimaryCareServiceProxy(workFunc, workAsyncFunc); 
 } 


/// <summary>
/// Both operations call this dispatcher with their ActionInfo, and its result is cast straight to
/// ExchangeCollection, so a result of another type throws InvalidCastException in the operation.
/// </summary>
private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo,object> _workFunc;
private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo,System.Threading.Tasks.Task<object>> _workAsyncFunc;
[ZenreNor.PlatformServices.Shared.Services.ServicePort(type=typeof(ZenreNor.PlatformServices.DCR.Contracts.IDcrPrimaryCareService))]
public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetPrimaryCareEpisodes(System.DateTime fromDate, bool activeOnly, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
{
// The parameter entries follow signature order, each pairing the parameter name with its declared
// type and value; the trailing null is passed to ActionInfo unchanged.
var actionInfo=new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetPrimaryCareEpisodes","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrPrimaryCareService/GetPrimaryCareEpisodes","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrPrimaryCareService/GetPrimaryCareEpisodesResponse",new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("fromDate",typeof(System.DateTime),fromDate),new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("activeOnly",typeof(bool),activeOnly),new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options",typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions),options)},typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),null);
return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)this._workFunc.Invoke(actionInfo);}

[ZenreNor.PlatformServices.Shared.Services.ServicePort(type=typeof(ZenreNor.PlatformServices.DCR.Contracts.IDcrPrimaryCareService))]
public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetAttentions(System.DateTime fromDate, bool activeOnly, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
{
// The parameter list is identical to GetPrimaryCareEpisodes, so the operation name and the two
// action URIs are the only things that distinguish the two calls once they reach the work
// delegate.
var actionInfo=new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAttentions","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrPrimaryCareService/GetAttentions","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrPrimaryCareService/GetAttentionsResponse",new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("fromDate",typeof(System.DateTime),fromDate),new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("activeOnly",typeof(bool),activeOnly),new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options",typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions),options)},typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),null);
return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)this._workFunc.Invoke(actionInfo);}

 } }
