namespace ZenreNor.PlatformServices.Shared.Security
{
	public enum CarePortalAppAuthenticationStatus
	{
		/// <summary>
		/// None is 0, the default when no failure status is reported.
		/// </summary>
		None,
		/// <summary>
		/// The authentication token has expired.
		/// </summary>
		TokenExpired,
		/// <summary>
		/// An invalid authentication token was provided.
		/// </summary>
		TokenInvalid,
		/// <summary>
		/// An invalid authentication token was provided, but one additional attempt is allowed.
		/// </summary>
		TokenInvalidOneAttemptLeft,
		/// <summary>
		/// An invalid authentication token was provided, but two additional attempts are allowed.
		/// </summary>
		TokenInvalidTwoAttemptsLeft,
		/// <summary>
		/// No enrollment found for the patientnumber provided.
		/// </summary>
		EnrollmentNotFound,
		/// <summary>
		/// The patient is not opted in for CarePortal.
		/// </summary>
		NotOptedIn,
		/// <summary>
		/// The patient is opted out for CarePortal.
		/// </summary>
		OptedOut,
		/// <summary>
		/// The patient does not have access to CarePortal.
		/// </summary>
		NoAccess,
		/// <summary>
		/// The patient's portal-account is not enrolled for CarePortal.
		/// </summary>
		EnrollmentNotActivated
	}

}
