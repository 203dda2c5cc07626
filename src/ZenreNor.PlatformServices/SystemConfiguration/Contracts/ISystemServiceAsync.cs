using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
	/// <summary>
	/// Task-based twin of ISystemService. The contract Name "ISystemService" and each operation
	/// Name must match the synchronous interface exactly, because only those names tie an Async
	/// method to its wire operation. The security levels and return class ids repeat the
	/// synchronous ones and should be changed in both places together. For example,
	/// GetMyContextFilterForContextFilterRoleAsync keeps a session requirement and the
	/// ContextFilter class id. CanDoDeviceEnrollmentAsync returns a plain bool and has no class id
	/// or security attribute.
	/// </summary>
	[ServiceContract(
		Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract",
		Name = "ISystemService"
	)]
	public interface ISystemServiceAsync
	{
		/// <summary>
		/// Gets my context filter roles.
		/// </summary>
		[OperationContract(Name = "GetMyContextFilterRoles")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Session)]
		[return: HiXClassId(SystemConfigurationContractConstants.ContextFilterRole.ClassId)]
		Task<ExchangeCollection> GetMyContextFilterRolesAsync(ServiceQueryOptions options);

		/// <summary>
		/// Gets my context filter for a context filter role.
		/// </summary>
		/// <param name="contextFilterRoleId">Context filter role id.</param>
		[OperationContract(Name = "GetMyContextFilterForContextFilterRole")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Session)]
		[return: HiXClassId(SystemConfigurationContractConstants.ContextFilter.ClassId)]
		Task<ExchangeObject> GetMyContextFilterForContextFilterRoleAsync(string contextFilterRoleId, ServiceViewOptions options);

		/// <summary>
		/// Gets log on groups that I belong to.
		/// </summary>
		/// <param name="options">Query options.</param>
		/// <returns>Log on groups.</returns>
		[OperationContract(Name = "GetMyLogOnGroupsForUser")]
		[return: HiXClassId(SystemConfigurationContractConstants.LogOnGroup.ClassId)]
		Task<ExchangeCollection> GetMyLogOnGroupsForUserAsync(ServiceQueryOptions options);

		/// <summary>
		/// Gets log on groups that I belong to where I have device enrollment rights.
		/// </summary>
		/// <param name="options">Query options.</param>
		/// <returns>Log on groups.</returns>
		[OperationContract(Name = "GetMyLogOnGroupsWithDeviceEnrollmentRight")]
		[return: HiXClassId(SystemConfigurationContractConstants.LogOnGroup.ClassId)]
		Task<ExchangeCollection> GetMyLogOnGroupsWithDeviceEnrollmentRightAsync(ServiceQueryOptions options);
		
		/// <summary>
		/// Returns whether I can do device enrollment or not.
		/// </summary>
		/// <remarks>If this method returns <code>false</code> this is an indication that the user is not allowed to do device enrollments.</remarks>
		/// <returns><code>true</code> when the current user is authorized to do device enrollments. Otherwise <code>false</code>.</returns>
		[OperationContract(Name = "CanDoDeviceEnrollment")]
		Task<bool> CanDoDeviceEnrollmentAsync();

		/// <summary>
		/// Returns the user.
		/// </summary>
		/// <param name="options">The options.</param>
		/// <returns>Current mutation user.</returns>
		[OperationContract(Name = "GetCurrentMutationUser")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Session)]
		[return: HiXClassId(SystemConfigurationContractConstants.User.ClassId)]
		Task<ExchangeObject> GetCurrentMutationUserAsync(ServiceQueryOptions options);
	}
}
