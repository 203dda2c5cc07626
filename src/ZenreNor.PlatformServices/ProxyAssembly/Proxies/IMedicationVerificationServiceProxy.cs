/*
 * Implements the medication verification contract by packing each call into an ActionInfo and
 * handing it to a delegate supplied at construction. The ActionInfo holds the operation name, its
 * action and response URIs, and the arguments with their declared types. The delegate's result is
 * cast back to the contract's return type.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies;

using global::ZenreNor.PlatformServices.Shared;
using global::ZenreNor.PlatformServices.Shared.Protocol;
using global::ZenreNor.PlatformServices.Shared.Utilities;
using global::System;
using global::System.Threading.Tasks;

public sealed class IMedicationVerificationServiceProxy: global::ZenreNor.PlatformServices.Medication.Contracts.IMedicationVerificationService, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
{
	/// <summary>
	/// Synchronous executor; every operation in this class runs through it.
	/// </summary>
	private readonly Func<ActionInfo, object> _workFunc;
	private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

	/// <summary>
	/// Returns NewProxy as a CreateServiceProxyDelegate, so NewProxy's signature has to stay
	/// compatible with that delegate type.
	/// </summary>
	public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
	{
		return NewProxy;
	}

	public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<System.Object>> workAsyncFunc)
	{
		return new ZenreNor.PlatformServices.ProxyAssembly.Proxies.IMedicationVerificationServiceProxy(workFunc, workAsyncFunc);
	}


	public IMedicationVerificationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
	{
		_workFunc = workFunc;
		_workAsyncFunc = workAsyncFunc;
	}

	public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetLastVerifiedRecipe([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_VERFTYPE")] ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference verificationTypeIds, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
	{
		// Action URI is ServiceContractNS plus
		// "/IMedicationVerificationService/GetLastVerifiedRecipe", and the response URI adds
		// "Response". Arguments are listed by declared name, type and value in signature order.
		// The last ActionInfo argument is null here and false for the bool operation.
		var actionInfo = new ActionInfo("GetLastVerifiedRecipe", SharedConstants.Addressing.Namespaces.ServiceContractNS + "/IMedicationVerificationService/GetLastVerifiedRecipe", SharedConstants.Addressing.Namespaces.ServiceContractNS + "/IMedicationVerificationService/GetLastVerifiedRecipeResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("verificationTypeIds", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference), verificationTypeIds), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
		// A null result passes through as null, but an object of another type throws
		// InvalidCastException.
		return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
	}

	public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetPatientVerification(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
	{
		var actionInfo = new ActionInfo("GetPatientVerification", SharedConstants.Addressing.Namespaces.ServiceContractNS + "/IMedicationVerificationService/GetPatientVerification", SharedConstants.Addressing.Namespaces.ServiceContractNS + "/IMedicationVerificationService/GetPatientVerificationResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
		return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
	}

	public bool AddPatientVerification(global::ZenreNor.PlatformServices.Shared.Protocol.PostValues postValues, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions)
	{
		// The second parameter is registered as "viewOptions", which matches this method's own
		// parameter name rather than "options".
		var actionInfo = new ActionInfo("AddPatientVerification", SharedConstants.Addressing.Namespaces.ServiceContractNS + "/IMedicationVerificationService/AddPatientVerification", SharedConstants.Addressing.Namespaces.ServiceContractNS + "/IMedicationVerificationService/AddPatientVerificationResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("postValues", typeof(ZenreNor.PlatformServices.Shared.Protocol.PostValues), postValues), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions) }, typeof(bool), false);
		// Unboxing needs a boxed bool; a null result throws NullReferenceException and any other
		// type throws InvalidCastException.
		return (bool)_workFunc(actionInfo);
	}


}
