using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	/// <summary>
	/// Async form of the authentication service contract. The Name attribute pins the wire contract
	/// name to "IAuthenticationService", so the Async suffix on this interface and its methods
	/// never reaches the wire. Each OperationContract Name must stay equal to the operation name
	/// without "Async", or clients built against the synchronous contract stop matching. Operations
	/// marked SignedMessage need a signed message before they run; the ones marked
	/// HiXPatientRequired depend on a patient in the current session instead, and those with
	/// neither attribute carry no declared requirement here.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IAuthenticationService")]
	public interface IAuthenticationServiceAsync
	{
		#region Authentication

		/// <summary>
		///	Call this operation to validate a Med Mij signature.
		/// </summary>
		/// <param name="request">The medmij input parameters.</param>
		/// <returns>A Med Mij result.</returns>
		[OperationContract(Name = "ValidateMedMijRequest")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<MedMijValidationInformation> ValidateMedMijRequestAsync(MedMijRequestInformation request);

		/// <summary>
		/// Creates a SAML 2.0 authentication request for DigiD.
		/// </summary>
		/// <param name="authenticationMethodId">The authentication method id.</param>
		/// <param name="returnUrl">The optional return url.</param>
		/// <param name="forceAuthn">A flag indicating whether reauthentication should be forced.</param>
		/// <returns>The DigiD authentication request.</returns>
		[OperationContract(Name = "CreateDigiDAuthnRequest")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<Saml2AuthnRequestInfo> CreateDigiDAuthnRequestAsync(string authenticationMethodId, Uri returnUrl, bool forceAuthn);

		/// <summary>
		/// Processes an incoming SOAP artifact resolution request.
		/// </summary>
		/// <param name="authenticationMethodId">The authentication method.</param>
		/// <param name="request">The actual SOAP XML.</param>
		/// <returns>The ssoproxy result (may contain a SOAP XML)</returns>
		[OperationContract(Name = "ProcessSoapRequest")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<ProcessSoapRequestResult> ProcessSoapRequestAsync(string authenticationMethodId, SoapRequest request);

		/// <summary>
		/// Creates a SAML 2.0 logout request for DigiD.
		/// </summary>
		/// <returns>The DigiD logout request.</returns>
		[OperationContract(Name = "CreateDigiDLogoutRequest")]
		[HiXPatientRequired]
		Task<Saml2LogoutRequestInfo> CreateDigiDLogoutRequestAsync();

		/// <summary>
		/// Determines if the DigiD logout response is valid meaning the logout sequence has completed.
		/// </summary>
		/// <param name="authenticationMethodId">The authentication method id.</param>
		/// <param name="request">The logout response.</param>
		/// <returns>The result of the validation of the logout response.</returns>
		[OperationContract(Name = "ValidateDigiDLogoutResponse")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<DigiDValidateLogoutResponseResult> ValidateDigiDLogoutResponseAsync(string authenticationMethodId,
			string request,
			[HiXParameter(AllowNull = true)]
				string signature,
			[HiXParameter(AllowNull = true)]
				string signatureAlgorithm);

		/// <summary>
		/// Validates a SAMLv2.0 logout response that completed a single logout sequence.
		/// </summary>
		/// <param name="request">The incoming request to validate.</param>
		/// <param name="signature">The query stringified signature to validate against (optional).</param>
		/// <param name="signatureAlgorithm">The query stringified signature algorithm. Required when passing a signature. Otherwise optional.</param>
		/// <returns>The result of the validation process.</returns>
		[OperationContract(Name = "ValidateSaml2LogoutResponse")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<Saml2ValidateLogoutResponseResult> ValidateSaml2LogoutResponseAsync(string authenticationMethodId,
			string request,
			[HiXParameter(AllowNull = true)]
				string signature,
			[HiXParameter(AllowNull = true)]
				string signatureAlgorithm);

		/// <summary>
		///	Creates a SAML 2.0 logout request based on the current patient authentication.
		/// </summary>
		/// <returns>The logout request based on the current sesison.</returns>
		[OperationContract(Name = "CreateLogoutRequest")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		Task<Saml2LogoutRequestInfo> CreateLogoutRequestAsync();

		/// <summary>
		/// Creates an OAuth2 logout request based on the current patient authentication.
		/// </summary>
		/// <returns>The logout request based on the current session.</returns>
		[OperationContract(Name = "CreateOauth2LogoutRequest")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		Task<Oauth2LogoutRequestInfo> CreateOauth2LogoutRequestAsync([HiXParameter(AllowNull = true)] string redirectUrl, [HiXParameter(AllowNull = true)] string state);

		/// <summary>
		///	Creates a federated authentication request for the authentication type.
		/// </summary>
		/// <param name="authenticationMethodId">The authentication method id.</param>
		/// <param name="requestData">The extra information for the authentication request.</param>
		/// <returns>The federated authentication request for the specified authentication type.</returns>
		[OperationContract(Name = "CreateFederatedAuthenticationRequest")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<FederatedAuthenticationRequest> CreateFederatedAuthenticationRequestAsync(string authenticationMethodId, InitializeFederatedAuthenticationRequest requestData);

		/// <summary>
		/// Starts the forms authentication flow and returns a (key, value) pair dictionary of form values that need to be posted.
		/// </summary>
		/// <param name="authenticationMethodId">The authentication method id.</param>
		/// <returns>Key/value pair dictionary of form values that need to be posted.</returns>
		[OperationContract(Name = "StartFormsAuthentication")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<FormsAuthenticationInfo> StartFormsAuthenticationAsync(string authenticationMethodId);

		/// <summary>
		/// Completes the forms authentication flow based on retrieved form results.
		/// </summary>
		/// <param name="formId">The generated form id.</param>
		/// <param name="formValues">The form values (from the browser, this can be processed with ASP.NET directly).</param>
		/// <returns>The result of the authentication process.</returns>
		[OperationContract(Name = "CompleteFormsAuthentication")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<FormsAuthenticationResult> CompleteFormsAuthenticationAsync(string formId, Dictionary<string, string> formValues);

		/// <summary>
		/// Returns information of the authentication methods supported by the server.
		/// </summary>
		/// <param name="audiences">Optional: the authentication methods in the request.</param>
		/// <returns>A list containing the authentication method information.</returns>
		[OperationContract(Name = "GetAuthenticationMethodInformation")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<List<ServerAuthenticationMethodInfo>> GetAuthenticationMethodInformationAsync([HiXParameter(AllowNull = true)] Uri[] audiences);

		/// <summary>
		///	Gets the application trust information.
		/// </summary>
		/// <returns>The application trust information.</returns>
		[OperationContract(Name = "GetApplicationTrust")]
		Task<List<ApplicationTrustInformation>> GetApplicationTrustAsync();

		/// <summary>
		///	Supports federated authentication with login groups.
		/// </summary>
		[OperationContract(Name = "SupportsFederatedAuthenticationWithLoginGroups")]
		Task SupportsFederatedAuthenticationWithLoginGroupsAsync();

		/// <summary>
		/// Gets a XUA token for the current patient.
		/// </summary>
		/// <returns>The XUA token.</returns>
		[OperationContract(Name = "GetXuaTokenForPatient")]
		[HiXPatientRequired]
		Task<string> GetXuaTokenForPatientAsync();

		#endregion

		#region MedMij

		/// <summary>
		/// Validates the request of a MedMij method AND sets up the necessary request alias in the session in case of success.
		/// </summary>
		/// <param name="zplId">The request alias to setup (must start with "Medmij/")</param>
		/// <returns>The result of the validation request, aa well as the context that needs to be passed in the SOAP.</returns>
		[Obsolete]
		[OperationContract(Name = "RegisterPatientForCarePlatformSession")]
		[HiXPatientRequired]
		Task<CarePlatformMedMijResult> RegisterPatientForCarePlatformSessionAsync(string zplId);

		/// <summary>
		/// Validates the request of a MedMij method AND sets up the necessary request alias in the session in case of success.
		/// </summary>
		/// <returns>The result of the validation request, aa well as the context that needs to be passed in the SOAP.</returns>
		[OperationContract(Name = "CompleteMedMijRequest")]
		[HiXPatientRequired]
		Task<CarePlatformMedMijResult> CompleteMedMijRequestAsync(MedMijRequest request);

		/// <summary>
		///	Call this operation to revalidate a MedMij request and setup a MedMij request alias in the session in case of success.
		/// </summary>
		/// <param name="token">The invalid response token.</param>
		/// <returns>The result of the revalidation request.</returns>
		[OperationContract(Name = "RevalidateMedMijRequest")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<CarePlatformMedMijRevalidation> RevalidateMedMijRequestAsync(string token);

		/// <summary>
		/// Logs a medmij authentication request.
		/// </summary>
		/// <param name="request">The logging parameters.</param>
		[OperationContract(Name = "LogMedMijAuthnRequest")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task LogMedMijAuthnRequestAsync(MedMijAuthnRequest request);

		/// <summary>
		/// Logs a medmij artifact resolution request.
		/// </summary>
		/// <param name="request">The logging parameters.</param>
		[OperationContract(Name = "LogMedMijArtifactResolutionRequest")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task LogMedMijArtifactResolutionRequestAsync(MedMijArtifactResolutionRequest request);

		/// <summary>
		/// Logs a medmij artifact resolution response.
		/// </summary>
		/// <param name="response">The logging parameters.</param>
		[OperationContract(Name = "LogMedMijArtifactResolutionResponse")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task LogMedMijArtifactResolutionResponseAsync(MedMijArtifactResolutionResponse response);

		#endregion MedMij

		#region User management

		/// <summary>
		/// Queries for the active directory user based on the user name. The character '*' can be used to precede or succeed a username to search contains when !exact.
		/// </summary>
		/// <param name="userName">The user name of the user to query for.</param>
		/// <param name="exact">Determines whether the user name needs to be exact if false the query can be a 'contains' by prefixing the name with a '*'. This is also allowed when the exact is true.</param>
		/// <returns>A list of active directory users.</returns>
		[OperationContract(Name = "QueryActiveDirectoryUsers")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<List<ActiveDirectoryUser>> QueryActiveDirectoryUsersAsync(string userName, bool exact);

		/// <summary>
		/// Queries for the active directory group based on the group name. The character '*' can be used to precede or succeed a group name to search contains when !exact.
		/// </summary>
		/// <param name="groupName">The group name of the user to query for.</param>
		/// <param name="exact">Determines whether the group name needs to be exact if false the query can be a 'contains' by prefixing the name with a '*'. This is also allowed when the exact is true.</param>
		/// <returns>A list of active directory groups.</returns>
		[OperationContract(Name = "QueryActiveDirectoryGroups")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<List<ActiveDirectoryGroup>> QueryActiveDirectoryGroupsAsync(string groupName, bool exact);

		#endregion

		#region External application service

		/// <summary>
		///	Gets the external application token(s) for the specified workflow.
		/// </summary>
		/// <param name="workflowId">The workflow id.</param>
		/// <returns>The external application token(s).</returns>
		[OperationContract(Name = "GetCarePlatformExternalApplicationToken")]
		[HiXPatientRequired]
		Task<string> GetCarePlatformExternalApplicationTokenAsync([HiXClassId("HAAS_WORKFLOW")] HiXObjectReference workflowId);

		#endregion External application service
	}
}
