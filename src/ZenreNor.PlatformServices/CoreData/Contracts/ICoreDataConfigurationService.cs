/*
 * Declares the synchronous WCF contract for core data group configuration. It has a query over all
 * groups and a fetch of one group by reference. Each operation returns class DOSSIER_KERNGROEP and
 * requires at least the EmployeeContext security level.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.CoreData.Contracts
{
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface ICoreDataConfigurationService
	{
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.EmployeeContext)]
		[return: HiXClassId(CoreDataContractConstants.CoreDataGroup.ClassId)]
		ExchangeCollection GetCoreDataGroups(ServiceQueryOptions options);

		/// <summary>
		/// Only this operation carries ClientRegistryRegisterGetMethod; the collection query does
		/// not.
		/// </summary>
		[OperationContract]
		[ClientRegistryRegisterGetMethod]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.EmployeeContext)]
		[return: HiXClassId(CoreDataContractConstants.CoreDataGroup.ClassId)]
		ExchangeObject GetCoreDataGroup(
			[HiXClassId(CoreDataContractConstants.CoreDataGroup.ClassId)]
			HiXObjectReference coreDataGroupReference,
			ServiceViewOptions options);
	}
}
