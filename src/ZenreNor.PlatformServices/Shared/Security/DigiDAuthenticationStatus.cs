namespace ZenreNor.PlatformServices.Shared.Security
{
	public enum DigiDAuthenticationStatus
	{
		/// <summary>
		/// None is 0, the default when no DigiD failure is reported.
		/// </summary>
		None,
		/// <summary>
		/// The authentication was canceled.
		/// </summary>
		Canceled,
		/// <summary>
		/// A temporary communication error occurred.
		/// </summary>
		CommunicationError,
		/// <summary>
		/// UnknownUser sits between CommunicationError and SecurityLevel; moving it shifts the
		/// number of every member after it.
		/// </summary>
		UnknownUser,
		/// <summary>
		/// The required DigiD security level was not reached.
		/// </summary>
		SecurityLevel,

		/// <summary>
		/// The patient is not opted in for DigiD.
		/// </summary>
		NotOptedIn,
		/// <summary>
		/// The patient is opted out for DigiD.
		/// </summary>
		OptedOut,
		/// <summary>
		/// The patient does not have access to DigiD.
		/// </summary>
		NoAccess,
	}
}
