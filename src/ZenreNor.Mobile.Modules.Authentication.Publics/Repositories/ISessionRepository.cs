/*
 * Gives a service caller answering whether the session can be removed.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Publics.Repositories
{
	using ZenreNor.Mobile.Core.Data;

	public interface ISessionRepository : IRepository
	{
		IServiceCaller<bool> CanRemoveSessionServiceCaller();
	}
}
