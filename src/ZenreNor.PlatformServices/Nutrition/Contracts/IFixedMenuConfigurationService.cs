/*
 * Reads a fixed menu, referenced and returned under the class id NUT_FIXEDMENU. It comes as a
 * synchronous and an asynchronous interface. The async interface carries the sync contract and
 * operation names, so both interfaces describe one contract. Each requires at least Patient
 * security level.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
	[ServiceContract(Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS)]
	public interface IFixedMenuConfigurationService
	{
		[OperationContract()]
		[return: HiXClassId("NUT_FIXEDMENU")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
		ExchangeObject GetFixedMenu([HiXClassId("NUT_FIXEDMENU")] HiXObjectReference fixedMenu, ServiceViewOptions options);
	}

	[ServiceContract(Name = "IFixedMenuConfigurationService", Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS)]
	public interface IFixedMenuConfigurationServiceAsync
	{
		/// <summary>
		/// Sets the Name to the sync method name so the Async suffix does not reach the exposed
		/// operation.
		/// </summary>
		[OperationContract(Name = "GetFixedMenu")]
		[return: HiXClassId("NUT_FIXEDMENU")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
		Task<ExchangeObject> GetFixedMenuAsync([HiXClassId("NUT_FIXEDMENU")] HiXObjectReference fixedMenu, ServiceViewOptions options);
	}
}
