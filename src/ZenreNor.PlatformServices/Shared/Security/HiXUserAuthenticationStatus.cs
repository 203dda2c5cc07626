namespace ZenreNor.PlatformServices.Shared.Security
{
	public enum HiXUserAuthenticationStatus
	{
		/// <summary>
		/// None is 0, the default when no failure is reported.
		/// </summary>
		None,
		/// <summary>
		/// User has to change his password.
		/// </summary>
		PasswordResetRequired,
		/// <summary>
		/// User has to register
		/// </summary>
		EnrollmentRequired,
		/// <summary>
		/// This is the last member, number 3; new members go after it.
		/// </summary>
		PasswordDoesNotMeetComplexityRequirements,
		UnknownUsernameOrWrongPassword,
		PasswordExpired,
		NotEnrolled,
		UnsupportedDevice,
		BadRequest,
		LogOnGroupRequired,
		AccountLocked,
    }
}
