namespace ZenreNor.PlatformServices.Shared.Security
{
	public enum NuziAuthenticationStatus
	{
		/// <summary>
		/// None is 0, and EnrollmentRequired is pinned to 1.
		/// </summary>
		None,
		/// <summary>
		/// The logged in user did not login with Codegate before.
		/// </summary>
		EnrollmentRequired = 0x1
	}

}
