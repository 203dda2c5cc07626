/*
 * Supplies service callers for the current user's context filter roles and for the context filter
 * of one role, chosen by its ID; both callers are obtained asynchronously.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Publics.Repositories
{
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using ZenreNor.Mobile.Core.Data;
	using ZenreNor.Mobile.Modules.Authentication.Publics.Models;

	public interface IContextFilterRepository : IRepository
	{
		Task<IServiceCaller<IEnumerable<IContextFilterRole>>> GetMyContextFilterRolesServiceCaller();

		Task<IServiceCaller<IContextFilter>> GetMyContextFilterForContextFilterRoleServiceCaller(string contextFilterRoleId);
	}
}
