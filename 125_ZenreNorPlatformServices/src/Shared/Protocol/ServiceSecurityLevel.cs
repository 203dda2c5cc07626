namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public enum ServiceSecurityLevel
	{
		/// <summary>
		/// The members count up from 0 in the order listed, so reordering them changes the number
		/// each level has.
		/// </summary>
		ServiceAccount,
		PreliminaryUser,
		AuthenticatedUser,
	}
}
