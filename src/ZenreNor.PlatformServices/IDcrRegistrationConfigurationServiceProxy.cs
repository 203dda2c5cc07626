/*
 * Implements the DCR registration configuration contract on the client side by forwarding each of
 * its eight operations to an injected synchronous work delegate. Every operation builds an
 * ActionInfo with the operation name, request and response action URIs, one ActionParameterInfo
 * per argument and the declared return type, then casts the delegate's result. The five list
 * operations take ServiceQueryOptions and return an ExchangeCollection. The three single-item
 * lookups take a HiXObjectReference plus ServiceViewOptions and return one ExchangeObject. The
 * class carries a ServiceKnownType attribute for each type in a long list, among them the
 * System.Linq.Expressions node classes.
 */
using System; using System.CodeDom.Compiler; using System.Collections.Generic; using System.ServiceModel; using System.Threading; using System.Threading.Tasks; using ZenreNor.PlatformServices.DCR.Contracts; using ZenreNor.PlatformServices.Shared.Contracts; using ZenreNor.PlatformServices.Shared.Protocol; using ZenreNor.PlatformServices.Shared.Services; using ZenreNor.PlatformServices.Shared.Utilities; using ServiceKnownTypeAttribute = ZenreNor.PlatformServices.Shared.Utilities.ServiceKnownTypeAttribute; namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies { 
/// <summary>
/// Version 5.9.0.0 (Jul 2, 2018): Trading dependency between SMART apps and DCR by data type Json. In the return of operations GetRegistrationType, GetRegistrationTypes, GetMasterRegistrationType, GetMasterRegistrationTypes, GetDcrRegistrationStatus, GetDcrRegistrationStatuses, GetCodedTerms and GetCodedTermsBySearchQuery the data types will no longer be HiX objects, but ExchangeObjects with Json. A Smart app can always easily request the relevant HiX object via its unique key (oid) via the Etl service.
/// Version 5.9 (released Jun 7, 2018): Added this service for framework queries on DCR configuration data, including registration master data. Introduction of generic ExchangeObjects with data type properties instead of explicit HiX object references. This prevents unexpected framework exceptions when ScanCodes or other non-existing properties are accessed in third party solutions. The data types that were changed, are: RegistrationType, RegistrationTypeGroup, MasterRegistrationType and DcrRegistrationStatus. This change is backwards-compatible since ExchangeObjects relays every property access securely to the underlying HiX object.
/// </summary>
[CodeGenerated(generator: HiX.CodeGeneration.Version.GeneratorName, version: HiX.CodeGeneration.Version.Number)][ServiceKnownType(typeof(ExchangeObject))][ServiceKnownType(typeof(LiteralReference))][ServiceKnownType(typeof(ProviderBackOffice))][ServiceKnownType(typeof(System.Linq.Expressions.Expression))][ServiceKnownType(typeof(System.Linq.Expressions.BinaryExpression))][ServiceKnownType(typeof(System.Linq.Expressions.ConditionalExpression))][ServiceKnownType(typeof(System.Linq.Expressions.ConstantExpression))][ServiceKnownType(typeof(System.Linq.Expressions.DebugInfoExpression))][ServiceKnownType(typeof(System.Linq.Expressions.DefaultExpression))][ServiceKnownType(typeof(System.Linq.Expressions.DynamicExpression))][ServiceKnownType(typeof(System.Linq.Expressions.GotoExpression))][ServiceKnownType(typeof(System.Linq.Expressions.IndexExpression))][ServiceKnownType(typeof(System.Linq.Expressions.InvocationExpression))][ServiceKnownType(typeof(System.Linq.Expressions.LabelExpression))][ServiceKnownType(typeof(System.Linq.Expressions.LambdaExpression))][ServiceKnownType(typeof(System.Linq.Expressions.ListInitExpression))][ServiceKnownType(typeof(System.Linq.Expressions.LoopExpression))][ServiceKnownType(typeof(System.Linq.Expressions.MemberExpression))][ServiceKnownType(typeof(System.Linq.Expressions.MemberInitExpression))][ServiceKnownType(typeof(System.Linq.Expressions.MethodCallExpression))][ServiceKnownType(typeof(System.Linq.Expressions.NewArrayExpression))][ServiceKnownType(typeof(System.Linq.Expressions.NewExpression))][ServiceKnownType(typeof(System.Linq.Expressions.ParameterExpression))][ServiceKnownType(typeof(System.Linq.Expressions.RuntimeVariablesExpression))][ServiceKnownType(typeof(System.Linq.Expressions.SwitchExpression))][ServiceKnownType(typeof(System.Linq.Expressions.SymbolDocumentInfo))][ServiceKnownType(typeof(System.Linq.Expressions.TryExpression))][ServiceKnownType(typeof(System.Linq.Expressions.TypeBinaryExpression))][ServiceKnownType(typeof(System.Linq.Expressions.UnaryExpression))][ServiceKnownType(typeof(ProviderGroup))][ServiceKnownType(typeof(ProviderAndBackOffice))][ServiceKnownType(typeof(UnionResult))][ServiceKnownType(typeof(Guid))][ServiceKnownType(typeof(ProviderBackOfficeTeam))][ServiceKnownType(typeof(ForeignReference))][ServiceKnownType(typeof(UnitOfTimeCode))]
public sealed 
     class IDcrRegistrationConfigurationServiceProxy : IDcrRegistrationConfigurationService, IServiceProxy 
    
{ 
  // Keeps both delegates as passed, with no null check, so a missing synchronous delegate fails
  // only when an operation first invokes it.
  public IDcrRegistrationConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) 
 { 
 this._workFunc = workFunc; 
 this._workAsyncFunc = workAsyncFunc; 
 } 
  // Hands out NewProxy as a CreateServiceProxyDelegate so a host can build proxies of this type
  // through a common factory signature.
  public static CreateServiceProxyDelegate NewProxyDelegate() 
 { 
 return NewProxy; 
 } 
  // Creates a fresh proxy around the given delegates on every call; nothing is cached or shared
  // between instances.
  public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) 
 { 
 return new IDcrRegistrationConfigurationServiceProxy(workFunc, workAsyncFunc); 
 } 


// Called by every operation in this class; its object result is cast to ExchangeCollection or
// ExchangeObject according to the operation, and a result of the other type throws
// InvalidCastException.
private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo,object> _workFunc;
private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo,System.Threading.Tasks.Task<object>> _workAsyncFunc;
// Lists coded terms for one registration type code; its reference parameter carries the same
// HiXClassId string as the registrationType parameter of GetRegistrationType.
[ZenreNor.PlatformServices.Shared.Services.ServicePort(type=typeof(ZenreNor.PlatformServices.DCR.Contracts.IDcrRegistrationConfigurationService))]
public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetCodedTerms([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("DOSSIER_DIAGRELS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationTypeCode, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
{
// The two entries are registrationTypeCode then options, in signature order. The HiXClassId tag is
// not passed here, so the entry gets only the name, the declared type and the value.
var actionInfo=new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetCodedTerms","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetCodedTerms","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetCodedTermsResponse",new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationTypeCode",typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference),registrationTypeCode),new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options",typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions),options)},typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),null);
// The cast fixes the result to ExchangeCollection, matching the return type given to ActionInfo
// just above.
return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)this._workFunc.Invoke(actionInfo);}

// Same as GetCodedTerms, with a free-text searchTerms string added first. The string goes into the
// descriptor as given, so a null or empty value reaches the work delegate unchanged.
[ZenreNor.PlatformServices.Shared.Services.ServicePort(type=typeof(ZenreNor.PlatformServices.DCR.Contracts.IDcrRegistrationConfigurationService))]
public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetCodedTermsBySearchQuery(System.String searchTerms, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("DOSSIER_DIAGRELS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationTypeCode, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
{
// The three entries are searchTerms, registrationTypeCode and options. As in every operation here,
// the response action URI is the request URI with Response appended.
var actionInfo=new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetCodedTermsBySearchQuery","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetCodedTermsBySearchQuery","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetCodedTermsBySearchQueryResponse",new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("searchTerms",typeof(System.String),searchTerms),new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationTypeCode",typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference),registrationTypeCode),new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options",typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions),options)},typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),null);
return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)this._workFunc.Invoke(actionInfo);}

// Looks up one registration type by reference and returns a single ExchangeObject rather than a
// collection, using ServiceViewOptions in place of the query options the list operations take.
[ZenreNor.PlatformServices.Shared.Services.ServicePort(type=typeof(ZenreNor.PlatformServices.DCR.Contracts.IDcrRegistrationConfigurationService))]
public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetRegistrationType([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("DOSSIER_DIAGRELS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationType, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
{
// The declared return type handed to ActionInfo is ExchangeObject, matching the cast below;
// changing one without the other makes the descriptor and the cast disagree.
var actionInfo=new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetRegistrationType","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetRegistrationType","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetRegistrationTypeResponse",new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationType",typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference),registrationType),new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options",typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions),options)},typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),null);
return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)this._workFunc.Invoke(actionInfo);}

// Takes only query options, so the descriptor carries a one-entry parameter array and anything
// that narrows the result has to travel inside options.
[ZenreNor.PlatformServices.Shared.Services.ServicePort(type=typeof(ZenreNor.PlatformServices.DCR.Contracts.IDcrRegistrationConfigurationService))]
public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetRegistrationTypes(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
{
var actionInfo=new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetRegistrationTypes","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetRegistrationTypes","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetRegistrationTypesResponse",new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options",typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions),options)},typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),null);
return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)this._workFunc.Invoke(actionInfo);}

// Same shape as GetRegistrationTypes; only the operation name and URIs differ, so those strings
// alone separate the two requests at the work delegate.
[ZenreNor.PlatformServices.Shared.Services.ServicePort(type=typeof(ZenreNor.PlatformServices.DCR.Contracts.IDcrRegistrationConfigurationService))]
public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetMasterRegistrationTypes(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
{
// A single options entry, typed as ServiceQueryOptions, is the whole parameter list for this
// request.
var actionInfo=new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMasterRegistrationTypes","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetMasterRegistrationTypes","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetMasterRegistrationTypesResponse",new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options",typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions),options)},typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),null);
return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)this._workFunc.Invoke(actionInfo);}

// Lists registration statuses using the same single-options shape as the other list operations.
[ZenreNor.PlatformServices.Shared.Services.ServicePort(type=typeof(ZenreNor.PlatformServices.DCR.Contracts.IDcrRegistrationConfigurationService))]
public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetDcrRegistrationStatuses(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
{
// Only the operation name and URIs here differ from the other options-only list calls.
var actionInfo=new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetDcrRegistrationStatuses","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetDcrRegistrationStatuses","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetDcrRegistrationStatusesResponse",new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options",typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions),options)},typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),null);
return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)this._workFunc.Invoke(actionInfo);}

// Single-status lookup whose reference is tagged with a different HiXClassId from the
// registration-type lookups; the parameter is named registrationStatus in both the signature and
// the descriptor.
[ZenreNor.PlatformServices.Shared.Services.ServicePort(type=typeof(ZenreNor.PlatformServices.DCR.Contracts.IDcrRegistrationConfigurationService))]
public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetDcrRegistrationStatus([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("DCR_DIAGSTATUS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationStatus, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
{
// Returns ExchangeObject through the same descriptor-then-cast path as GetRegistrationType, with
// registrationStatus as the first of two entries.
var actionInfo=new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetDcrRegistrationStatus","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetDcrRegistrationStatus","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetDcrRegistrationStatusResponse",new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationStatus",typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference),registrationStatus),new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options",typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions),options)},typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),null);
return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)this._workFunc.Invoke(actionInfo);}

// Reuses the parameter name registrationType from GetRegistrationType but tags it with a different
// HiXClassId, so in the ActionInfo only the operation name and URIs separate the two lookups.
[ZenreNor.PlatformServices.Shared.Services.ServicePort(type=typeof(ZenreNor.PlatformServices.DCR.Contracts.IDcrRegistrationConfigurationService))]
public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetMasterRegistrationType([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("DOSSIER_DRMASTER")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationType, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
{
// The first parameter entry matches GetRegistrationType's entry in both name and type,
// registrationType as HiXObjectReference, followed by the ServiceViewOptions entry.
var actionInfo=new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMasterRegistrationType","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetMasterRegistrationType","http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetMasterRegistrationTypeResponse",new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationType",typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference),registrationType),new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options",typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions),options)},typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),null);
return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)this._workFunc.Invoke(actionInfo);}

 } }
