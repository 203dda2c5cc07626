/*
 * Implements the asynchronous authentication service contract as a proxy that does no work of its
 * own. Each contract method packs four things into an ActionInfo: its own name, a pair of request
 * and reply action identifiers, its arguments with their declared types, and its return type. It
 * then hands that ActionInfo to the async delegate supplied at construction. The object yielded by
 * that delegate's task is cast back to the method's declared result type; for methods with no
 * result it is ignored. The two delegates are the only state, fixed in the constructor and
 * read-only afterwards, and the static factory pair lets a caller obtain a
 * CreateServiceProxyDelegate and build instances later.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Authentication.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    #endregion

    /// <summary>
    /// Implementing both the contract and IServiceProxy lets the factory below return the proxy as
    /// IServiceProxy while callers use it through the contract interface.
    /// </summary>
    public sealed class IAuthenticationServiceAsyncProxy : IAuthenticationServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Receives every call made through this proxy: given an ActionInfo, it returns a task
        /// whose result is the call's return value typed as object. It is invoked without a null
        /// check, so a proxy built with null here constructs fine and throws NullReferenceException
        /// on the first contract call.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        #region IAuthenticationServiceAsync, IServiceProxy
        /// <summary>
        /// Returns the method group NewProxy converted to CreateServiceProxyDelegate, so that
        /// delegate type must accept the same two Func parameters and return IServiceProxy, or this
        /// conversion does not compile.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() {
            return NewProxy;
        }
        /// <summary>
        /// Creates a new proxy on every call and caches nothing, so two calls with the same
        /// delegates produce two distinct instances that share those delegates.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) {
            return new IAuthenticationServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        /// <summary>
        /// Stores both delegates as given, with no validation and no further setup step, so the
        /// proxy is usable as soon as it is constructed.
        /// </summary>
        public IAuthenticationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        /// <summary>
        /// The pattern shared by every contract method starts here. The ActionInfo arguments are,
        /// in order: the method's own name, the request action, and its reply action, which is the
        /// request action with Response appended. Then come one ActionParameterInfo per argument in
        /// signature order holding name, declared type and value, the declared result type, and a
        /// final null.
        /// </summary>
        public async Task<MedMijValidationInformation> ValidateMedMijRequestAsync(MedMijRequestInformation request) {
            var actionInfo = new ActionInfo("ValidateMedMijRequestAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/ValidateMedMijRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/ValidateMedMijRequestResponse", new ActionParameterInfo[] { new ActionParameterInfo("request", typeof(MedMijRequestInformation), request) }, typeof(MedMijValidationInformation), null);
            // Awaiting with ConfigureAwait(false) lets the cast and return run without resuming on
            // the caller's synchronization context. The explicit cast means a result of another
            // type throws InvalidCastException, while a null result passes through as null. Any
            // exception thrown by the delegate, or stored in its faulted task, surfaces here to
            // the caller.
            return (MedMijValidationInformation)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Declared types come from typeof on the signature, not from the values. A call with
        /// returnUrl null therefore still records an entry named returnUrl with type Uri and value
        /// null, and forceAuthn is recorded with type Boolean.
        /// </summary>
        public async Task<Saml2AuthnRequestInfo> CreateDigiDAuthnRequestAsync(String authenticationMethodId, Uri returnUrl, Boolean forceAuthn) {
            var actionInfo = new ActionInfo("CreateDigiDAuthnRequestAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CreateDigiDAuthnRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CreateDigiDAuthnRequestResponse", new ActionParameterInfo[] { new ActionParameterInfo("authenticationMethodId", typeof(String), authenticationMethodId), new ActionParameterInfo("returnUrl", typeof(Uri), returnUrl), new ActionParameterInfo("forceAuthn", typeof(Boolean), forceAuthn) }, typeof(Saml2AuthnRequestInfo), null);
            return (Saml2AuthnRequestInfo)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// The request action names the operation without the Async suffix that the first
        /// ActionInfo argument keeps. Here the first argument is ProcessSoapRequestAsync while the
        /// action ends in ProcessSoapRequest.
        /// </summary>
        public async Task<ProcessSoapRequestResult> ProcessSoapRequestAsync(String authenticationMethodId, SoapRequest request) {
            var actionInfo = new ActionInfo("ProcessSoapRequestAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/ProcessSoapRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/ProcessSoapRequestResponse", new ActionParameterInfo[] { new ActionParameterInfo("authenticationMethodId", typeof(String), authenticationMethodId), new ActionParameterInfo("request", typeof(SoapRequest), request) }, typeof(ProcessSoapRequestResult), null);
            return (ProcessSoapRequestResult)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// HiXParameterAttribute with AllowNull = true sits only on this method signature; the
        /// ActionParameterInfo entries built below hold just name, type and value and do not carry
        /// the attribute.
        /// </summary>
        public async Task<DigiDValidateLogoutResponseResult> ValidateDigiDLogoutResponseAsync(String authenticationMethodId, String request, [HiXParameterAttribute(AllowNull = true)]String signature, [HiXParameterAttribute(AllowNull = true)]String signatureAlgorithm) {
            // A call with signature null still produces four entries in the order
            // authenticationMethodId, request, signature, signatureAlgorithm, the third holding
            // type String and value null.
            var actionInfo = new ActionInfo("ValidateDigiDLogoutResponseAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/ValidateDigiDLogoutResponse", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/ValidateDigiDLogoutResponseResponse", new ActionParameterInfo[] { new ActionParameterInfo("authenticationMethodId", typeof(String), authenticationMethodId), new ActionParameterInfo("request", typeof(String), request), new ActionParameterInfo("signature", typeof(String), signature), new ActionParameterInfo("signatureAlgorithm", typeof(String), signatureAlgorithm) }, typeof(DigiDValidateLogoutResponseResult), null);
            return (DigiDValidateLogoutResponseResult)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Same parameter list as ValidateDigiDLogoutResponseAsync; the method name, the action
        /// pair and the result type are all that distinguish the two calls inside the ActionInfo.
        /// </summary>
        public async Task<Saml2ValidateLogoutResponseResult> ValidateSaml2LogoutResponseAsync(String authenticationMethodId, String request, [HiXParameterAttribute(AllowNull = true)]String signature, [HiXParameterAttribute(AllowNull = true)]String signatureAlgorithm) {
            var actionInfo = new ActionInfo("ValidateSaml2LogoutResponseAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/ValidateSaml2LogoutResponse", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/ValidateSaml2LogoutResponseResponse", new ActionParameterInfo[] { new ActionParameterInfo("authenticationMethodId", typeof(String), authenticationMethodId), new ActionParameterInfo("request", typeof(String), request), new ActionParameterInfo("signature", typeof(String), signature), new ActionParameterInfo("signatureAlgorithm", typeof(String), signatureAlgorithm) }, typeof(Saml2ValidateLogoutResponseResult), null);
            return (Saml2ValidateLogoutResponseResult)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// With no arguments, an empty ActionParameterInfo array is passed rather than null, and a
        /// new zero-length array is allocated on each call.
        /// </summary>
        public async Task<Saml2LogoutRequestInfo> CreateDigiDLogoutRequestAsync() {
            var actionInfo = new ActionInfo("CreateDigiDLogoutRequestAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CreateDigiDLogoutRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CreateDigiDLogoutRequestResponse", new ActionParameterInfo[0], typeof(Saml2LogoutRequestInfo), null);
            return (Saml2LogoutRequestInfo)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Returns the same Saml2LogoutRequestInfo type as CreateDigiDLogoutRequestAsync; the two
        /// ActionInfo values differ only in method name and action pair.
        /// </summary>
        public async Task<Saml2LogoutRequestInfo> CreateLogoutRequestAsync() {
            var actionInfo = new ActionInfo("CreateLogoutRequestAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CreateLogoutRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CreateLogoutRequestResponse", new ActionParameterInfo[0], typeof(Saml2LogoutRequestInfo), null);
            return (Saml2LogoutRequestInfo)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Both parameters are marked AllowNull. A call with both set to null still records two
        /// entries, so this method always passes its full parameter list to the delegate.
        /// </summary>
        public async Task<Oauth2LogoutRequestInfo> CreateOauth2LogoutRequestAsync([HiXParameterAttribute(AllowNull = true)]String redirectUrl, [HiXParameterAttribute(AllowNull = true)]String state) {
            var actionInfo = new ActionInfo("CreateOauth2LogoutRequestAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CreateOauth2LogoutRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CreateOauth2LogoutRequestResponse", new ActionParameterInfo[] { new ActionParameterInfo("redirectUrl", typeof(String), redirectUrl), new ActionParameterInfo("state", typeof(String), state) }, typeof(Oauth2LogoutRequestInfo), null);
            return (Oauth2LogoutRequestInfo)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// requestData goes into the entry unchanged, with its declared type
        /// InitializeFederatedAuthenticationRequest; the proxy neither inspects nor checks it.
        /// </summary>
        public async Task<FederatedAuthenticationRequest> CreateFederatedAuthenticationRequestAsync(String authenticationMethodId, InitializeFederatedAuthenticationRequest requestData) {
            var actionInfo = new ActionInfo("CreateFederatedAuthenticationRequestAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CreateFederatedAuthenticationRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CreateFederatedAuthenticationRequestResponse", new ActionParameterInfo[] { new ActionParameterInfo("authenticationMethodId", typeof(String), authenticationMethodId), new ActionParameterInfo("requestData", typeof(InitializeFederatedAuthenticationRequest), requestData) }, typeof(FederatedAuthenticationRequest), null);
            return (FederatedAuthenticationRequest)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<FormsAuthenticationInfo> StartFormsAuthenticationAsync(String authenticationMethodId) {
            var actionInfo = new ActionInfo("StartFormsAuthenticationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/StartFormsAuthentication", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/StartFormsAuthenticationResponse", new ActionParameterInfo[] { new ActionParameterInfo("authenticationMethodId", typeof(String), authenticationMethodId) }, typeof(FormsAuthenticationInfo), null);
            return (FormsAuthenticationInfo)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// formValues is recorded with the closed generic type Dictionary&lt;String, String&gt; as
        /// its declared type, after formId, matching the signature order.
        /// </summary>
        public async Task<FormsAuthenticationResult> CompleteFormsAuthenticationAsync(String formId, Dictionary<String, String> formValues) {
            var actionInfo = new ActionInfo("CompleteFormsAuthenticationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CompleteFormsAuthentication", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CompleteFormsAuthenticationResponse", new ActionParameterInfo[] { new ActionParameterInfo("formId", typeof(String), formId), new ActionParameterInfo("formValues", typeof(Dictionary<String, String>), formValues) }, typeof(FormsAuthenticationResult), null);
            return (FormsAuthenticationResult)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// The declared type is recorded as Uri[] even when audiences is null. Because the result
        /// is cast to List&lt;ServerAuthenticationMethodInfo&gt;, the delegate's task must yield
        /// that list type or a subclass of it; any other sequence type throws InvalidCastException.
        /// </summary>
        public async Task<List<ServerAuthenticationMethodInfo>> GetAuthenticationMethodInformationAsync([HiXParameterAttribute(AllowNull = true)]Uri[] audiences) {
            var actionInfo = new ActionInfo("GetAuthenticationMethodInformationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/GetAuthenticationMethodInformation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/GetAuthenticationMethodInformationResponse", new ActionParameterInfo[] { new ActionParameterInfo("audiences", typeof(Uri[]), audiences) }, typeof(List<ServerAuthenticationMethodInfo>), null);
            return (List<ServerAuthenticationMethodInfo>)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<List<ApplicationTrustInformation>> GetApplicationTrustAsync() {
            var actionInfo = new ActionInfo("GetApplicationTrustAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/GetApplicationTrust", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/GetApplicationTrustResponse", new ActionParameterInfo[0], typeof(List<ApplicationTrustInformation>), null);
            return (List<ApplicationTrustInformation>)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Result-less form: the ActionInfo records typeof(void) as its result type.
        /// </summary>
        public async Task SupportsFederatedAuthenticationWithLoginGroupsAsync() {
            var actionInfo = new ActionInfo("SupportsFederatedAuthenticationWithLoginGroupsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/SupportsFederatedAuthenticationWithLoginGroups", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/SupportsFederatedAuthenticationWithLoginGroupsResponse", new ActionParameterInfo[0], typeof(void), null);
            // The task is awaited only for completion and exceptions; the object it yields is
            // discarded.
            await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// No arguments and a String result; the zero-length parameter array keeps this ActionInfo
        /// in the same shape as the parameterised calls.
        /// </summary>
        public async Task<String> GetXuaTokenForPatientAsync() {
            var actionInfo = new ActionInfo("GetXuaTokenForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/GetXuaTokenForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/GetXuaTokenForPatientResponse", new ActionParameterInfo[0], typeof(String), null);
            return (String)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// zplId is forwarded as a plain String entry under its own name.
        /// </summary>
        public async Task<CarePlatformMedMijResult> RegisterPatientForCarePlatformSessionAsync(String zplId) {
            var actionInfo = new ActionInfo("RegisterPatientForCarePlatformSessionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/RegisterPatientForCarePlatformSession", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/RegisterPatientForCarePlatformSessionResponse", new ActionParameterInfo[] { new ActionParameterInfo("zplId", typeof(String), zplId) }, typeof(CarePlatformMedMijResult), null);
            return (CarePlatformMedMijResult)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<CarePlatformMedMijResult> CompleteMedMijRequestAsync(MedMijRequest request) {
            var actionInfo = new ActionInfo("CompleteMedMijRequestAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CompleteMedMijRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/CompleteMedMijRequestResponse", new ActionParameterInfo[] { new ActionParameterInfo("request", typeof(MedMijRequest), request) }, typeof(CarePlatformMedMijResult), null);
            return (CarePlatformMedMijResult)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Each call builds its own ActionInfo and the proxy keeps no per-call state. The token
        /// passed here is not remembered, and it is not linked to any earlier
        /// CompleteMedMijRequestAsync call at proxy level.
        /// </summary>
        public async Task<CarePlatformMedMijRevalidation> RevalidateMedMijRequestAsync(String token) {
            var actionInfo = new ActionInfo("RevalidateMedMijRequestAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/RevalidateMedMijRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/RevalidateMedMijRequestResponse", new ActionParameterInfo[] { new ActionParameterInfo("token", typeof(String), token) }, typeof(CarePlatformMedMijRevalidation), null);
            return (CarePlatformMedMijRevalidation)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// The three Log methods use the result-less form, so a caller awaiting them learns only
        /// whether the delegate's task completed or faulted.
        /// </summary>
        public async Task LogMedMijAuthnRequestAsync(MedMijAuthnRequest request) {
            var actionInfo = new ActionInfo("LogMedMijAuthnRequestAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/LogMedMijAuthnRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/LogMedMijAuthnRequestResponse", new ActionParameterInfo[] { new ActionParameterInfo("request", typeof(MedMijAuthnRequest), request) }, typeof(void), null);
            await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task LogMedMijArtifactResolutionRequestAsync(MedMijArtifactResolutionRequest request) {
            var actionInfo = new ActionInfo("LogMedMijArtifactResolutionRequestAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/LogMedMijArtifactResolutionRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/LogMedMijArtifactResolutionRequestResponse", new ActionParameterInfo[] { new ActionParameterInfo("request", typeof(MedMijArtifactResolutionRequest), request) }, typeof(void), null);
            await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task LogMedMijArtifactResolutionResponseAsync(MedMijArtifactResolutionResponse response) {
            var actionInfo = new ActionInfo("LogMedMijArtifactResolutionResponseAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/LogMedMijArtifactResolutionResponse", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/LogMedMijArtifactResolutionResponseResponse", new ActionParameterInfo[] { new ActionParameterInfo("response", typeof(MedMijArtifactResolutionResponse), response) }, typeof(void), null);
            await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// exact is recorded as a Boolean entry after userName; the proxy applies no matching of
        /// its own and only forwards both values.
        /// </summary>
        public async Task<List<ActiveDirectoryUser>> QueryActiveDirectoryUsersAsync(String userName, Boolean exact) {
            var actionInfo = new ActionInfo("QueryActiveDirectoryUsersAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/QueryActiveDirectoryUsers", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/QueryActiveDirectoryUsersResponse", new ActionParameterInfo[] { new ActionParameterInfo("userName", typeof(String), userName), new ActionParameterInfo("exact", typeof(Boolean), exact) }, typeof(List<ActiveDirectoryUser>), null);
            return (List<ActiveDirectoryUser>)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Mirrors QueryActiveDirectoryUsersAsync with groupName in place of userName, and casts
        /// the result to List&lt;ActiveDirectoryGroup&gt; instead.
        /// </summary>
        public async Task<List<ActiveDirectoryGroup>> QueryActiveDirectoryGroupsAsync(String groupName, Boolean exact) {
            var actionInfo = new ActionInfo("QueryActiveDirectoryGroupsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/QueryActiveDirectoryGroups", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/QueryActiveDirectoryGroupsResponse", new ActionParameterInfo[] { new ActionParameterInfo("groupName", typeof(String), groupName), new ActionParameterInfo("exact", typeof(Boolean), exact) }, typeof(List<ActiveDirectoryGroup>), null);
            return (List<ActiveDirectoryGroup>)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// HiXClassIdAttribute stays on the signature only. The entry built below records just the
        /// name, the HiXObjectReference type and the value, and the result is cast to String.
        /// </summary>
        public async Task<String> GetCarePlatformExternalApplicationTokenAsync([HiXClassIdAttribute("HAAS_WORKFLOW")]HiXObjectReference workflowId) {
            var actionInfo = new ActionInfo("GetCarePlatformExternalApplicationTokenAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/GetCarePlatformExternalApplicationToken", "http://schemas.zenrenor.com/platformservices/servicecontract/IAuthenticationService/GetCarePlatformExternalApplicationTokenResponse", new ActionParameterInfo[] { new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId) }, typeof(String), null);
            return (String)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        #endregion // IAuthenticationServiceAsync, IServiceProxy
    }
}
