using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
	/// <summary>
	/// Synchronous contract for the current user's context filters, log on groups, enrollment
	/// rights and mutation user. It has no explicit Name, so it is published under its own
	/// interface name, ISystemService, which ISystemServiceAsync targets. The context filter and
	/// mutation user operations require a session. The log on group and enrollment operations carry
	/// no security level attribute. Return class ids come from
	/// SystemConfigurationContractConstants, so changing a ClassId there changes what these
	/// operations validate.
	/// </summary>
	[ServiceContract(
		Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract"
	)]
	public interface ISystemService
	{
		/// <summary>
		/// Gets my context filter roles.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel=ServiceSecurityLevel.Session)]
		[return: HiXClassId(SystemConfigurationContractConstants.ContextFilterRole.ClassId)]
		ExchangeCollection GetMyContextFilterRoles(ServiceQueryOptions options);

		/// <summary>
		/// Gets my context filter for a context filter role.
		/// </summary>
		/// <param name="contextFilterRoleId">Context filter role id.</param>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Session)]
		[return: HiXClassId(SystemConfigurationContractConstants.ContextFilter.ClassId)]
		ExchangeObject GetMyContextFilterForContextFilterRole(string contextFilterRoleId, ServiceViewOptions options);

		/// <summary>
		/// Gets log on groups that I belong to.
		/// </summary>
		/// <param name="options">Query options.</param>
		/// <returns>Log on groups.</returns>
		[OperationContract]
		[return: HiXClassId(SystemConfigurationContractConstants.LogOnGroup.ClassId)]
		ExchangeCollection GetMyLogOnGroupsForUser(ServiceQueryOptions options);

		/// <summary>
		/// Gets log on groups that I belong to where I have device enrollment rights.
		/// </summary>
		/// <param name="options">Query options.</param>
		/// <returns>Log on groups.</returns>
		[OperationContract]
		[return: HiXClassId(SystemConfigurationContractConstants.LogOnGroup.ClassId)]
		ExchangeCollection GetMyLogOnGroupsWithDeviceEnrollmentRight(ServiceQueryOptions options);
		
		/// <summary>
		/// Returns whether I can do device enrollment or not.
		/// </summary>
		/// <remarks>If this method returns <code>false</code> this is an indication that the user is not allowed to do device enrollments.</remarks>
		/// <returns><code>true</code> when the current user is authorized to do device enrollments. Otherwise <code>false</code>.</returns>
		[OperationContract]
		bool CanDoDeviceEnrollment();

		/// <summary>
		/// Returns the user.
		/// </summary>
		/// <param name="options">The options.</param>
		/// <returns>Current mutation user.</returns>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel=ServiceSecurityLevel.Session)]
		[return: HiXClassId(SystemConfigurationContractConstants.User.ClassId)]
		ExchangeObject GetCurrentMutationUser(ServiceQueryOptions options);
	}
}
