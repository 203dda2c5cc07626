/*
 * Declares the authentication service's operations. They cover building sign-in requests for
 * DigiD, SAML 2.0, OAuth2 and other federated methods, checking logout responses, forms sign-in,
 * handling MedMij requests and Active Directory lookups. Most operations set a minimum security
 * level of Anonymous, so a caller with no signed-in user can reach them; the rest carry
 * HiXPatientRequired, either required or optional, or no marker at all. Forms sign-in is split
 * into two calls: a start call that takes a method id, then a completion call that takes a form id
 * and the submitted values.
 */
using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Defines the operations of the authentication service.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IAuthenticationService
    {
        /// <summary>
        /// Open to anonymous callers. The returned information gives a validity flag and a status
        /// together with the request's audience, ZPL-id, return URL, method references and
        /// birthdate.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        MedMijValidationInformation ValidateMedMijRequest(MedMijRequestInformation request);

        /// <summary>
        /// The forceAuthn flag is passed on with the method id and the return URL. The result holds
        /// the destination, binding and data for a SAML 2.0 request.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        Saml2AuthnRequestInfo CreateDigiDAuthnRequest(string authenticationMethodId, Uri returnUrl, bool forceAuthn);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        ProcessSoapRequestResult ProcessSoapRequest(string authenticationMethodId, SoapRequest request);

        /// <summary>
        /// Signature and algorithm may be null. The result keeps message validity and logout
        /// success as two flags, so a valid response can still report that logout failed.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        DigiDValidateLogoutResponseResult ValidateDigiDLogoutResponse(string authenticationMethodId, string request, [HiXParameter(AllowNull = true)] string signature, [HiXParameter(AllowNull = true)] string signatureAlgorithm);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        Saml2ValidateLogoutResponseResult ValidateSaml2LogoutResponse(string authenticationMethodId, string request, [HiXParameter(AllowNull = true)] string signature, [HiXParameter(AllowNull = true)] string signatureAlgorithm);

        /// <summary>
        /// The patient marker here is required, not optional as it is for CreateLogoutRequest
        /// below.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        Saml2LogoutRequestInfo CreateDigiDLogoutRequest();

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        Saml2LogoutRequestInfo CreateLogoutRequest();

        /// <summary>
        /// Both the redirect URL and the state may be passed as null.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        Oauth2LogoutRequestInfo CreateOauth2LogoutRequest([HiXParameter(AllowNull = true)] string redirectUrl, [HiXParameter(AllowNull = true)] string state);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        FederatedAuthenticationRequest CreateFederatedAuthenticationRequest(string authenticationMethodId, InitializeFederatedAuthenticationRequest requestData);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        FormsAuthenticationInfo StartFormsAuthentication(string authenticationMethodId);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        FormsAuthenticationResult CompleteFormsAuthentication(string formId, Dictionary<string, string> formValues);

        /// <summary>
        /// Passing a null audiences array is allowed.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        List<ServerAuthenticationMethodInfo> GetAuthenticationMethodInformation([HiXParameter(AllowNull = true)] Uri[] audiences);

        /// <summary>
        /// No minimum security level is declared here, unlike the anonymous operations around it.
        /// </summary>
        [OperationContract]
        List<ApplicationTrustInformation> GetApplicationTrust();

        [OperationContract]
        void SupportsFederatedAuthenticationWithLoginGroups();

        [OperationContract]
        [HiXPatientRequired]
        string GetXuaTokenForPatient();

        /// <summary>
        /// Marked obsolete. CompleteMedMijRequest below returns the same result type but takes a
        /// full MedMij request instead of a bare ZPL-id.
        /// </summary>
        [Obsolete]
        [OperationContract]
        [HiXPatientRequired]
        CarePlatformMedMijResult RegisterPatientForCarePlatformSession(string zplId);

        [OperationContract]
        [HiXPatientRequired]
        CarePlatformMedMijResult CompleteMedMijRequest(MedMijRequest request);

        /// <summary>
        /// Needs no signed-in user, because the token is the only input.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        CarePlatformMedMijRevalidation RevalidateMedMijRequest(string token);

        /// <summary>
        /// This operation and the two after it return nothing and are open to anonymous callers.
        /// Each one logs a single message of the MedMij authentication and artifact resolution
        /// exchange.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        void LogMedMijAuthnRequest(MedMijAuthnRequest request);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        void LogMedMijArtifactResolutionRequest(MedMijArtifactResolutionRequest request);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        void LogMedMijArtifactResolutionResponse(MedMijArtifactResolutionResponse response);

        /// <summary>
        /// The exact flag chooses exact or non-exact matching of the name; the group query below
        /// takes the same flag.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        List<ActiveDirectoryUser> QueryActiveDirectoryUsers(string userName, bool exact);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        List<ActiveDirectoryGroup> QueryActiveDirectoryGroups(string groupName, bool exact);

        /// <summary>
        /// A patient is required, and the workflow reference is tagged with the class id
        /// HAAS_WORKFLOW.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        string GetCarePlatformExternalApplicationToken([HiXClassId("HAAS_WORKFLOW")] HiXObjectReference workflowId);
    }
}
