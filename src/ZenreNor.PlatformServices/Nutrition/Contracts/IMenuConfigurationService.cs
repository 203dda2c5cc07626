/*
 * Lists menu templates, returned as NUT_MENUTEMPLATE collections. NUT_MENUTEMPLATE is the same
 * class id that tags the menuTemplate parameters of the extra menu operations. The two queries
 * take only ServiceQueryOptions, so any filtering has to come through those options. The async
 * interface uses the sync contract and operation names.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
	[ServiceContract(Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS)]
	public interface IMenuConfigurationService
	{
		[OperationContract()]
		[return: HiXClassId("NUT_MENUTEMPLATE")]
		ExchangeCollection GetExtraMenuTemplates(ServiceQueryOptions options);

		[OperationContract()]
		[return: HiXClassId("NUT_MENUTEMPLATE")]
		ExchangeCollection GetCustomMenuTemplates(ServiceQueryOptions options);
	}

	[ServiceContract(Name = "IMenuConfigurationService", Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS)]
	public interface IMenuConfigurationServiceAsync
	{
		[OperationContract(Name = "GetExtraMenuTemplates")]
		[return: HiXClassId("NUT_MENUTEMPLATE")]
		Task<ExchangeCollection> GetExtraMenuTemplatesAsync(ServiceQueryOptions options);

		/// <summary>
		/// Its Name must match the sync method GetCustomMenuTemplates for both interfaces to expose
		/// one operation.
		/// </summary>
		[OperationContract(Name = "GetCustomMenuTemplates")]
		[return: HiXClassId("NUT_MENUTEMPLATE")]
		Task<ExchangeCollection> GetCustomMenuTemplatesAsync(ServiceQueryOptions options);
	}
}
