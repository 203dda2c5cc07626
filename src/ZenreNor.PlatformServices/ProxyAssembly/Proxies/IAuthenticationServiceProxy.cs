/*
 * Implements the authentication service contract as a proxy that does none of the work itself.
 * Each contract method packs its action name, its request and reply contract names, its named and
 * typed arguments, and its expected return type into an ActionInfo, then hands that to a work
 * function supplied at construction. The function's result is cast to the method's return type, or
 * dropped for void methods. NewProxyDelegate and NewProxy give callers a factory that builds
 * proxies from a pair of synchronous and asynchronous work functions. The proxy holds no state
 * beyond those two delegates, so its calls are independent of one another and need no particular
 * order.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	using System;
	using System.Threading.Tasks;

	using ZenreNor.PlatformServices.Authentication.Contracts;
	using ZenreNor.PlatformServices.Shared.Protocol;
	using ZenreNor.PlatformServices.Shared.Utilities;

	/// <summary>
	/// The class is sealed, and it satisfies both interfaces purely by forwarding. Adding a member
	/// to IAuthenticationService needs a matching method here that builds its own ActionInfo in the
	/// same pattern.
	/// </summary>
	public sealed class IAuthenticationServiceProxy : IAuthenticationService, IServiceProxy
	{
		/// <summary>
		/// Synchronous dispatcher that every contract method below calls with its ActionInfo.
		/// Whatever it returns becomes the method's result after a cast, and any exception it
		/// throws passes straight to the caller.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Asynchronous counterpart, taken at construction and held alongside the synchronous
		/// function for the lifetime of the proxy.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns the NewProxy method group converted to CreateServiceProxyDelegate. That
		/// conversion compiles only because the delegate accepts the same two work functions and
		/// yields an IServiceProxy. Callers can store the factory and create proxies later without
		/// referring to this type by name.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Factory body used by NewProxyDelegate. It returns the new proxy typed as IServiceProxy,
		/// so a caller that wants the contract methods must cast it to IAuthenticationService.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IAuthenticationServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Stores both delegates without null checks. A null work function is accepted here and
		/// only fails, with a NullReferenceException, when the first contract method calls it.
		/// </summary>
		public IAuthenticationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public MedMijValidationInformation ValidateMedMijRequest(MedMijRequestInformation request)
		{
			const string actionName = "ValidateMedMijRequest";
			// The reply name is the action name plus "Response" under the same schema prefix; for
			// example, ValidateMedMijRequest pairs with ValidateMedMijRequestResponse. Both names
			// are compile-time constants because they concatenate only constants. Every method
			// below repeats this pattern with its own action name.
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			// Each ActionParameterInfo records the parameter name as spelled in the signature, its
			// declared type and its current value. The declared type is given explicitly, so the
			// work function sees MedMijRequestInformation even when request is null. The last
			// ActionInfo argument is null in every method here.
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("request", typeof(MedMijRequestInformation), request)
			}, typeof(MedMijValidationInformation), null);
			// A direct cast rather than as: a returned object of another type raises
			// InvalidCastException instead of yielding null.
			return (MedMijValidationInformation) _workFunc(info);
		}
	
		public Saml2AuthnRequestInfo CreateDigiDAuthnRequest(string authenticationMethodId, Uri returnUrl, bool forceAuthn)
		{
			const string actionName = "CreateDigiDAuthnRequest";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			// Three parameters, listed in signature order. forceAuthn, like the other bool
			// arguments in this class, is boxed into the object value slot while its declared type
			// stays Boolean.
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("authenticationMethodId", typeof(String), authenticationMethodId),
				new ActionParameterInfo("returnUrl", typeof(Uri), returnUrl),
				new ActionParameterInfo("forceAuthn", typeof(Boolean), forceAuthn)
			}, typeof(Saml2AuthnRequestInfo), null);
			// The cast throws if the work function returns anything other than a
			// Saml2AuthnRequestInfo.
			return (Saml2AuthnRequestInfo) _workFunc(info);
		}
	
		/// <summary>
		/// Forwards the method id together with the SoapRequest object as given; nothing in this
		/// proxy reads the SOAP content.
		/// </summary>
		public ProcessSoapRequestResult ProcessSoapRequest(string authenticationMethodId, SoapRequest request)
		{
			const string actionName = "ProcessSoapRequest";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("authenticationMethodId", typeof(String), authenticationMethodId),
				new ActionParameterInfo("request", typeof(SoapRequest), request)
			}, typeof(ProcessSoapRequestResult), null);
			return (ProcessSoapRequestResult) _workFunc(info);
		}
	
		/// <summary>
		/// Both signature and signatureAlgorithm carry HiXParameter(AllowNull = true). This proxy
		/// puts their values, null included, into the ActionInfo unchanged and does no validation
		/// of its own.
		/// </summary>
		public DigiDValidateLogoutResponseResult ValidateDigiDLogoutResponse(string authenticationMethodId, string request, [HiXParameter(AllowNull = true)] string signature, [HiXParameter(AllowNull = true)] string signatureAlgorithm)
		{
			const string actionName = "ValidateDigiDLogoutResponse";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			// Four string parameters in signature order, each declared as String, so a null value
			// still arrives together with its type.
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("authenticationMethodId", typeof(String), authenticationMethodId),
				new ActionParameterInfo("request", typeof(String), request),
				new ActionParameterInfo("signature", typeof(String), signature),
				new ActionParameterInfo("signatureAlgorithm", typeof(String), signatureAlgorithm)
			}, typeof(DigiDValidateLogoutResponseResult), null);
			return (DigiDValidateLogoutResponseResult) _workFunc(info);
		}
	
		/// <summary>
		/// Same parameter shape as ValidateDigiDLogoutResponse, but with a distinct action name and
		/// reply type, so the two are dispatched as separate actions.
		/// </summary>
		public Saml2ValidateLogoutResponseResult ValidateSaml2LogoutResponse(string authenticationMethodId, string request, [HiXParameter(AllowNull = true)] string signature, [HiXParameter(AllowNull = true)] string signatureAlgorithm)
		{
			const string actionName = "ValidateSaml2LogoutResponse";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("authenticationMethodId", typeof(String), authenticationMethodId),
				new ActionParameterInfo("request", typeof(String), request),
				new ActionParameterInfo("signature", typeof(String), signature),
				new ActionParameterInfo("signatureAlgorithm", typeof(String), signatureAlgorithm)
			}, typeof(Saml2ValidateLogoutResponseResult), null);
			return (Saml2ValidateLogoutResponseResult) _workFunc(info);
		}
	
		public Saml2LogoutRequestInfo CreateDigiDLogoutRequest()
		{
			const string actionName = "CreateDigiDLogoutRequest";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			// No arguments, so an empty ActionParameterInfo array is passed rather than null; a
			// work function that iterates the parameters sees zero entries.
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new ActionParameterInfo[0], typeof(Saml2LogoutRequestInfo), null);
			return (Saml2LogoutRequestInfo) _workFunc(info);
		}
	
		/// <summary>
		/// Identical to CreateDigiDLogoutRequest apart from the action name, which alone
		/// distinguishes the two calls in the ActionInfo.
		/// </summary>
		public Saml2LogoutRequestInfo CreateLogoutRequest()
		{
			const string actionName = "CreateLogoutRequest";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new ActionParameterInfo[0], typeof(Saml2LogoutRequestInfo), null);
			return (Saml2LogoutRequestInfo) _workFunc(info);
		}
	
		/// <summary>
		/// Both arguments are marked with HiXParameter(AllowNull = true); each is still sent as a
		/// String parameter even when it is null.
		/// </summary>
		public Oauth2LogoutRequestInfo CreateOauth2LogoutRequest([HiXParameter(AllowNull = true)] string redirectUrl, [HiXParameter(AllowNull = true)] string state)
		{
			const string actionName = "CreateOauth2LogoutRequest";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("redirectUrl", typeof(String), redirectUrl),
				new ActionParameterInfo("state", typeof(String), state)
			}, typeof(Oauth2LogoutRequestInfo), null);
			return (Oauth2LogoutRequestInfo) _workFunc(info);
		}
	
		/// <summary>
		/// Combines a method id with the InitializeFederatedAuthenticationRequest object, and
		/// places that object reference in the ActionInfo as it is.
		/// </summary>
		public FederatedAuthenticationRequest CreateFederatedAuthenticationRequest(string authenticationMethodId, InitializeFederatedAuthenticationRequest requestData)
		{
			const string actionName = "CreateFederatedAuthenticationRequest";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("authenticationMethodId", typeof(String), authenticationMethodId),
				new ActionParameterInfo("requestData", typeof(InitializeFederatedAuthenticationRequest), requestData)
			}, typeof(FederatedAuthenticationRequest), null);
			return (FederatedAuthenticationRequest) _workFunc(info);
		}
	
		/// <summary>
		/// Takes a single String argument; the result is cast to FormsAuthenticationInfo.
		/// </summary>
		public FormsAuthenticationInfo StartFormsAuthentication(string authenticationMethodId)
		{
			const string actionName = "StartFormsAuthentication";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("authenticationMethodId", typeof(String), authenticationMethodId)
			}, typeof(FormsAuthenticationInfo), null);
			return (FormsAuthenticationInfo) _workFunc(info);
		}
	
		public FormsAuthenticationResult CompleteFormsAuthentication(string formId, System.Collections.Generic.Dictionary<string, string> formValues)
		{
			const string actionName = "CompleteFormsAuthentication";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			// The dictionary is declared with its full generic type and passed by reference into
			// the ActionInfo. An empty dictionary and a null one both reach the work function,
			// with no check here.
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("formId", typeof(String), formId),
				new ActionParameterInfo("formValues", typeof(System.Collections.Generic.Dictionary<string, string>), formValues)
			}, typeof(FormsAuthenticationResult), null);
			return (FormsAuthenticationResult) _workFunc(info);
		}
	
		/// <summary>
		/// audiences is marked with HiXParameter(AllowNull = true). A null array is forwarded as a
		/// Uri[] parameter, and so is an empty one.
		/// </summary>
		public System.Collections.Generic.List<ServerAuthenticationMethodInfo> GetAuthenticationMethodInformation([HiXParameter(AllowNull = true)] Uri[] audiences)
		{
			const string actionName = "GetAuthenticationMethodInformation";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("audiences", typeof(Uri[]), audiences)
			}, typeof(System.Collections.Generic.List<ServerAuthenticationMethodInfo>), null);
			// Casting to List<ServerAuthenticationMethodInfo> lets a null result through as null,
			// since List is a reference type. A list with a different element type throws
			// InvalidCastException.
			return (System.Collections.Generic.List<ServerAuthenticationMethodInfo>) _workFunc(info);
		}
	
		public System.Collections.Generic.List<ApplicationTrustInformation> GetApplicationTrust()
		{
			const string actionName = "GetApplicationTrust";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			// Empty parameter array; the expected return type is given as the full generic List
			// type.
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new ActionParameterInfo[0], typeof(System.Collections.Generic.List<ApplicationTrustInformation>), null);
			return (System.Collections.Generic.List<ApplicationTrustInformation>) _workFunc(info);
		}
	
		public void SupportsFederatedAuthenticationWithLoginGroups()
		{
			const string actionName = "SupportsFederatedAuthenticationWithLoginGroups";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			// typeof(void) as the return type marks this action as expecting no result.
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new ActionParameterInfo[0], typeof(void), null);
			// The work function's return value is ignored, so a failure can only reach the caller
			// as an exception.
			_workFunc(info);
		}
	
		public string GetXuaTokenForPatient()
		{
			const string actionName = "GetXuaTokenForPatient";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			// The return type is string, and a null result passes through the cast unchanged.
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new ActionParameterInfo[0], typeof(string), null);
			return (string) _workFunc(info);
		}
	
		/// <summary>
		/// zplId is forwarded as a String parameter with no format or null check.
		/// </summary>
		public CarePlatformMedMijResult RegisterPatientForCarePlatformSession(string zplId)
		{
			const string actionName = "RegisterPatientForCarePlatformSession";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("zplId", typeof(String), zplId)
			}, typeof(CarePlatformMedMijResult), null);
			return (CarePlatformMedMijResult) _workFunc(info);
		}
	
		/// <summary>
		/// This method and RegisterPatientForCarePlatformSession both declare
		/// CarePlatformMedMijResult as their return type; their different action names keep them
		/// distinct actions.
		/// </summary>
		public CarePlatformMedMijResult CompleteMedMijRequest(MedMijRequest request)
		{
			const string actionName = "CompleteMedMijRequest";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("request", typeof(MedMijRequest), request)
			}, typeof(CarePlatformMedMijResult), null);
			return (CarePlatformMedMijResult) _workFunc(info);
		}
	
		/// <summary>
		/// The token string is forwarded unchanged, and the result is cast to
		/// CarePlatformMedMijRevalidation.
		/// </summary>
		public CarePlatformMedMijRevalidation RevalidateMedMijRequest(string token)
		{
			const string actionName = "RevalidateMedMijRequest";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("token", typeof(String), token)
			}, typeof(CarePlatformMedMijRevalidation), null);
			return (CarePlatformMedMijRevalidation) _workFunc(info);
		}
	
		/// <summary>
		/// Void action: the request object is sent with typeof(void) as its expected result, and
		/// whatever the work function returns is discarded.
		/// </summary>
		public void LogMedMijAuthnRequest(MedMijAuthnRequest request)
		{
			const string actionName = "LogMedMijAuthnRequest";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("request", typeof(MedMijAuthnRequest), request)
			}, typeof(void), null);
			_workFunc(info);
		}
	
		/// <summary>
		/// Same void pattern as LogMedMijAuthnRequest, carrying a MedMijArtifactResolutionRequest
		/// under the parameter name request.
		/// </summary>
		public void LogMedMijArtifactResolutionRequest(MedMijArtifactResolutionRequest request)
		{
			const string actionName = "LogMedMijArtifactResolutionRequest";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("request", typeof(MedMijArtifactResolutionRequest), request)
			}, typeof(void), null);
			_workFunc(info);
		}
	
		/// <summary>
		/// The parameter here is named response, not request, and that is the name recorded in the
		/// ActionParameterInfo.
		/// </summary>
		public void LogMedMijArtifactResolutionResponse(MedMijArtifactResolutionResponse response)
		{
			const string actionName = "LogMedMijArtifactResolutionResponse";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("response", typeof(MedMijArtifactResolutionResponse), response)
			}, typeof(void), null);
			_workFunc(info);
		}
	
		public System.Collections.Generic.List<ActiveDirectoryUser> QueryActiveDirectoryUsers(string userName, bool exact)
		{
			const string actionName = "QueryActiveDirectoryUsers";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			// userName and the boxed exact flag are passed in signature order. This proxy does not
			// decide how exact affects the query; it only forwards the flag.
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("userName", typeof(String), userName),
				new ActionParameterInfo("exact", typeof(Boolean), exact)
			}, typeof(System.Collections.Generic.List<ActiveDirectoryUser>), null);
			return (System.Collections.Generic.List<ActiveDirectoryUser>) _workFunc(info);
		}
	
		/// <summary>
		/// Mirrors QueryActiveDirectoryUsers, with groupName in place of userName and a list of
		/// ActiveDirectoryGroup as the result type.
		/// </summary>
		public System.Collections.Generic.List<ActiveDirectoryGroup> QueryActiveDirectoryGroups(string groupName, bool exact)
		{
			const string actionName = "QueryActiveDirectoryGroups";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("groupName", typeof(String), groupName),
				new ActionParameterInfo("exact", typeof(Boolean), exact)
			}, typeof(System.Collections.Generic.List<ActiveDirectoryGroup>), null);
			return (System.Collections.Generic.List<ActiveDirectoryGroup>) _workFunc(info);
		}
	
		/// <summary>
		/// The workflowId parameter carries a HiXClassId attribute. The proxy itself only forwards
		/// the HiXObjectReference value under the name workflowId.
		/// </summary>
		public string GetCarePlatformExternalApplicationToken([HiXClassId("HAAS_WORKFLOW")] HiXObjectReference workflowId)
		{
			const string actionName = "GetCarePlatformExternalApplicationToken";
			const string actionContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName;
			const string actionReplyContractName = "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/" + actionName + "Response";
	
			var info = new ActionInfo(actionName, actionContractName, actionReplyContractName, new[] {
				new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId)
			}, typeof(string), null);
			// As in GetXuaTokenForPatient, a null string result is returned as null.
			return (string) _workFunc(info);
		}
	}
}
