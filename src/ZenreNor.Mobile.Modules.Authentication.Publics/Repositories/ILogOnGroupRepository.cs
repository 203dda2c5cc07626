/*
 * Repository handing out a service caller that fetches the current user's log-on groups, each with
 * a name and a description.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Publics.Repositories
{
	using System.Collections.Generic;
	using ZenreNor.Mobile.Core.Data;
	using ZenreNor.Mobile.Modules.Authentication.Publics.Models;

	/// <summary>
	/// Repository for improved login question.
	/// </summary>
	public interface ILogOnGroupRepository : IRepository
	{
		IServiceCaller<IEnumerable<ILogOnGroup>> GetMyLogOnGroupsServiceCaller();
	}
}
