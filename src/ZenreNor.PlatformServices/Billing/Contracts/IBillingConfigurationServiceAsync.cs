/*
 * Declares the task-returning counterpart of the billing configuration contract, with one method
 * per synchronous operation. The ServiceContract uses the same namespace and sets Name to
 * IBillingConfigurationService. Each OperationContract sets Name to the synchronous method name
 * without the Async suffix, so both interfaces expose the same contract and operation names. The
 * attributes are written with fully qualified names instead of using directives.
 */
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Billing.Contracts
{
	/// <summary>
	/// Changing this Name or the namespace would make this interface's contract name differ from
	/// that of IBillingConfigurationService.
	/// </summary>
	[ZenreNor.PlatformServices.Shared.ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IBillingConfigurationService")]
	public interface IBillingConfigurationServiceAsync 
    {
		[ZenreNor.PlatformServices.Shared.OperationContract(Name = "IsBillingAvailable")]
        Task<bool> IsBillingAvailableAsync(); 
       
		[ZenreNor.PlatformServices.Shared.OperationContract(Name = "GetTemplateGroups"), ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevel( MinimumLevel= ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.Minimum)]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(BillingContractConstants.TemplateGroup.ClassId)] 
		Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetTemplateGroupsAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options); 
       
		/// <summary>
		/// Keep the return and parameter attributes in step with the synchronous
		/// GetTemplateGroupsForReference, including DisableHiXClassIdValidation on referenceId.
		/// </summary>
		[ZenreNor.PlatformServices.Shared.OperationContract(Name = "GetTemplateGroupsForReference"), ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevel( MinimumLevel= ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.Minimum)]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(BillingContractConstants.TemplateGroup.ClassId)] 
		Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetTemplateGroupsForReferenceAsync([ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidation] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference referenceId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options); 
       
		/// <summary>
		/// templateGroupId must carry the TemplateGroup class ID, as it does in the synchronous
		/// contract.
		/// </summary>
		[ZenreNor.PlatformServices.Shared.OperationContract(Name = "GetTemplateItems"), ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevel( MinimumLevel= ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.Minimum)]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(BillingContractConstants.TemplateItem.ClassId)] 
		Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetTemplateItemsAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(BillingContractConstants.TemplateGroup.ClassId)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateGroupId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options); 
	}
}
