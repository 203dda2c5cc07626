/*
 * Declares the synchronous contract for reading billing configuration: an availability check, the
 * template groups, and the template items of one group. The collections it returns are tagged with
 * the TemplateGroup or TemplateItem class ID from BillingContractConstants. The reference passed
 * to GetTemplateItems is declared with the TemplateGroup class ID, which is the class the two
 * group queries return.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Billing.Contracts {
    /// <summary>
    /// A service to retrieve configurations pertaining to activities and templates.
    /// </summary>
    [ServiceContract(
        Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract"
    )]
    public interface IBillingConfigurationService {
        /// <summary>
        /// Unlike the other three operations, this one carries no RequiredSecurityLevel attribute.
        /// </summary>
        [OperationContract]
        bool IsBillingAvailable();

        [OperationContract, RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Minimum)]
        [return: HiXClassId(BillingContractConstants.TemplateGroup.ClassId)]
        ExchangeCollection GetTemplateGroups(ServiceQueryOptions options);

        /// <summary>
        /// referenceId is marked DisableHiXClassIdValidation and names no class ID, unlike
        /// templateGroupId in GetTemplateItems.
        /// </summary>
        [OperationContract, RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Minimum)]
        [return: HiXClassId(BillingContractConstants.TemplateGroup.ClassId)]
        ExchangeCollection GetTemplateGroupsForReference([DisableHiXClassIdValidation] HiXObjectReference referenceId, ServiceQueryOptions options);

        [OperationContract, RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Minimum)]
        [return: HiXClassId(BillingContractConstants.TemplateItem.ClassId)]
        ExchangeCollection GetTemplateItems([HiXClassId(BillingContractConstants.TemplateGroup.ClassId)] HiXObjectReference templateGroupId, ServiceQueryOptions options);
    }
}
