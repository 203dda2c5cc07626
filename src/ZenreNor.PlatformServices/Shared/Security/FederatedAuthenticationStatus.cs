namespace ZenreNor.PlatformServices.Shared.Security
{
	public enum FederatedAuthenticationStatus
	{
		/// <summary>
		/// None is 0, the default when no federated failure is reported.
		/// </summary>
		None,
		/// <summary>
		/// The optional "BSN-number" field has been filled but the AuthenticationProvider-setting-value CheckBSN is not supported by the Identity provider.
		/// </summary>
		NoPatient,
		/// <summary>
		/// A patient with the BSN number (optionally) specified by the "BSN-number" field is not found in the ZenreNor HiX Portal environment.
		/// </summary>
		PatientNotFound,
		/// <summary>
		/// The patient account is not specified as 'Portal' or 'Both' in the "Portaltoegang" setting in ZenreNor HiX.
		/// </summary>
		NotOptedIn,
		/// <summary>
		/// The patient account is specified as 'None' in the "Portaltoegang" setting in ZenreNor HiX.
		/// </summary>
		OptedOut,
		/// <summary>
		/// The authentication of the patient/user was canceled.
		/// </summary>
		UserCanceled,
		/// <summary>
		/// The patient account does not have the required portal access.
		/// </summary>
		NoAccess,
		/// <summary>
		/// The account linked to the authenticated federated account (for instance email address) was not found.
		/// </summary>
		UnknownUser,
		/// <summary>
		/// The account linked to the authenticated federated account is not yet enrolled for portal access.
		/// </summary>
		EnrollmentRequired,
		/// <summary>
		/// The federated authentication failed to provide a session-token to validate the authentication with CareEdit OpenSSO.
		/// </summary>
		NoSessionToken,
		/// <summary>
		/// The patient account is set 'HighSecurity' and the set "Digid.UserLevel" is not the required level for patients set 'HighSecurity'.
		/// </summary>
		LevelOfAssuranceTooLow,
		/// <summary>
		/// Indien de response een claim bevat (Codegate) moet deze overeenkomen met de ingestelde waarde voor de setting ClaimDefinition.ClaimAuthenticationMustMatchCondition
		/// </summary>
		ClaimConditionMismatch,
	}
}
