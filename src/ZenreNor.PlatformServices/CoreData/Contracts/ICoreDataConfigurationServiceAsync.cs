/*
 * Declares the task-based client view of the configuration contract. The Name arguments reuse the
 * synchronous contract name and operation names, so WCF gives both interfaces the same contract
 * and the same actions.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.CoreData.Contracts
{
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "ICoreDataConfigurationService")]
	public interface ICoreDataConfigurationServiceAsync
	{
		/// <summary>
		/// With the explicit Name, the request action is the namespace,
		/// /ICoreDataConfigurationService and /GetCoreDataGroups joined, which is the same action
		/// the proxy sends.
		/// </summary>
		[OperationContract(Name = "GetCoreDataGroups")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.EmployeeContext)]
		[return: HiXClassId(CoreDataContractConstants.CoreDataGroup.ClassId)]
		Task<ExchangeCollection> GetCoreDataGroupsAsync(ServiceQueryOptions options);

		[OperationContract(Name = "GetCoreDataGroup")]
		[ClientRegistryRegisterGetMethod]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.EmployeeContext)]
		[return: HiXClassId(CoreDataContractConstants.CoreDataGroup.ClassId)]
		Task<ExchangeObject> GetCoreDataGroupAsync(
			[HiXClassId(CoreDataContractConstants.CoreDataGroup.ClassId)]
			HiXObjectReference coreDataGroupReference,
			ServiceViewOptions options);
	}
}
