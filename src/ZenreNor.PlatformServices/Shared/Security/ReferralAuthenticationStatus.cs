namespace ZenreNor.PlatformServices.Shared.Security
{
	public enum ReferralAuthenticationStatus
	{
		/// <summary>
		/// None is 0, the default when no referral failure is reported.
		/// </summary>
		None,
		/// <summary>
		/// The provided referralnumber is invalid
		/// </summary>
		ReferralIsNotValid,
		/// <summary>
		/// The patient is not opted in for CarePortal.
		/// </summary>
		NotOptedIn,
		/// <summary>
		/// The patient is opted out for CarePortal.
		/// </summary>
		OptedOut,
	}

}
