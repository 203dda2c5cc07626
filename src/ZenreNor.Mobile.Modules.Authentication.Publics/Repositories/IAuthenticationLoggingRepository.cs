namespace ZenreNor.Mobile.Modules.Authentication.Publics.Repositories
{
	using System.Threading.Tasks;
	using ZenreNor.Mobile.Core.Data;
	using ZenreNor.Mobile.Modules.Authentication.Publics.Models;

	/// <summary>
	/// Log various authentication related messages
	/// </summary>
	public interface IAuthenticationLoggingRepository : IRepository
	{
		/// <summary>
		/// Log a successful authentication to application ZenreNor.MobileAccess
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		Task LogSuccessfulLogonAsync(ISuccessfulLogOnRequest request);
	}
}
