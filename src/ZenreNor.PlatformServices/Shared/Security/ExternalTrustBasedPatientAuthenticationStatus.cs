namespace ZenreNor.PlatformServices.Shared.Security
{
	public enum ExternalTrustBasedPatientAuthenticationStatus
	{
		/// <summary>
		/// None is 0, the default when no failure is reported.
		/// </summary>
		None,
		/// <summary>
		/// The patient account is not specified as 'Portal' or 'Both' in the "Portal Toegang" setting in ZenreNor HiX.
		/// </summary>
		NotOptedIn,
		/// <summary>
		/// The patient account is specified as 'None' in the "Portal Toegang" setting in ZenreNor HiX.
		/// </summary>
		OptedOut
	}

}
