namespace ZenreNor.Mobile.Modules.Authentication.Publics.Repositories
{
	using ZenreNor.Mobile.Core.Data;
	using ZenreNor.Mobile.Modules.Authentication.Publics.Models;

	/// <summary>
	/// Hix authentication repository.
	/// </summary>
	public interface IHiXAuthenticationRepository : IRepository
	{
		/// <summary>
		/// Gets the use user code for authentication caller.
		/// </summary>
		/// <returns>The boolean professionalisme call.</returns>
		IServiceCaller<bool> GetUseUserCodeForAuthenticationServiceCaller();

		/// <summary>
		/// Gets the normalized LDAP user code.
		/// </summary>
		/// <returns>The normalized LDAP user code.</returns>
		IServiceCaller<string> GetMyLdapUserCodeServiceCaller();

		/// <summary>
		/// Get Can do device enrollment (aka Can accept friend request).
		/// </summary>
		/// <returns></returns>
		IServiceCaller<bool> GetCanDoDeviceEnrollmentServiceCaller();

		/// <summary>
		/// Caller that returns the user recorded for changes.
		/// </summary>
		IServiceCaller<IMutationUser> GetMutationUserServiceCaller();

		/// <summary>
		/// Relay metadata is fetched per environment id.
		/// </summary>
		IServiceCaller<RelayMetadata> GetRelayMetadataServiceCaller(string environmentId);
	}
}
