/*
 * Asynchronously yields a Permission for a given PermissionGroup and PermissionNecessity pair.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Enums;

namespace ZenreNor.Mobile.Core.Services.Interface
{
	public interface IPermissionService
	{
		Task<Permission> DeterminePermissionAsync(PermissionGroup group, PermissionNecessity necessity);
	}
}
