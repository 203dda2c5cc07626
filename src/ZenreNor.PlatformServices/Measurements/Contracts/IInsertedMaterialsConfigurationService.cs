/*
 * Declares synchronous and asynchronous forms of one contract that returns collections of inserted
 * material definitions, all tagged METINGEN_INGBEMAT. Definitions can be fetched with optional
 * input template and administration type filters, fetched for the current caller with no filter,
 * or narrowed from a collection the caller already holds. Unlike the event and fluid contracts, no
 * operation here carries HiXPatientRequiredAttribute.
 */
namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [ServiceContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IInsertedMaterialsConfigurationService
    {

        /// <summary>
        /// Both filters are marked AllowNull=true, so either or both can be left out.
        /// </summary>
        [OperationContractAttribute()]
        [return: HiXClassIdAttribute("METINGEN_INGBEMAT")]
        ExchangeCollection GetInsertedMaterialDefinitions([HiXClassIdAttribute("METINGEN_INVSJABL")] [HiXParameterAttribute(AllowNull=true)] HiXCollectionReference inputTemplateIds, [HiXClassIdAttribute("METINGEN_TOEDIENSRT")] [HiXParameterAttribute(AllowNull=true)] HiXCollectionReference administrationTypeIds, ServiceQueryOptions options);

        /// <summary>
        /// Applies the same two optional filters as GetInsertedMaterialDefinitions, but to
        /// sourceMaterials, which is required and must hold METINGEN_INGBEMAT references.
        /// </summary>
        [OperationContractAttribute()]
        [return: HiXClassIdAttribute("METINGEN_INGBEMAT")]
        ExchangeCollection GetFilteredMaterialDefinitionsFromSourceCollection([HiXClassIdAttribute("METINGEN_INGBEMAT")] HiXCollectionReference sourceMaterials, [HiXClassIdAttribute("METINGEN_INVSJABL")] [HiXParameterAttribute(AllowNull=true)] HiXCollectionReference inputTemplateIds, [HiXClassIdAttribute("METINGEN_TOEDIENSRT")] [HiXParameterAttribute(AllowNull=true)] HiXCollectionReference administrationTypeIds, ServiceQueryOptions options);

        /// <summary>
        /// Takes only query options; nothing in the signature filters the result.
        /// </summary>
        [OperationContractAttribute()]
        [return: HiXClassIdAttribute("METINGEN_INGBEMAT")]
        ExchangeCollection GetMyInsertedMaterialDefinitions(ServiceQueryOptions options);
    }

    /// <summary>
    /// The contract Name and each operation Name match the synchronous interface, so the async
    /// methods publish without their Async suffix.
    /// </summary>
    [ServiceContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract", Name="IInsertedMaterialsConfigurationService")]
    public interface IInsertedMaterialsConfigurationServiceAsync
    {

        [OperationContractAttribute(Name="GetInsertedMaterialDefinitions")]
        [return: HiXClassIdAttribute("METINGEN_INGBEMAT")]
        Task<ExchangeCollection> GetInsertedMaterialDefinitionsAsync([HiXClassIdAttribute("METINGEN_INVSJABL")] [HiXParameterAttribute(AllowNull=true)] HiXCollectionReference inputTemplateIds, [HiXClassIdAttribute("METINGEN_TOEDIENSRT")] [HiXParameterAttribute(AllowNull=true)] HiXCollectionReference administrationTypeIds, ServiceQueryOptions options);

        [OperationContractAttribute(Name="GetFilteredMaterialDefinitionsFromSourceCollection")]
        [return: HiXClassIdAttribute("METINGEN_INGBEMAT")]
        Task<ExchangeCollection> GetFilteredMaterialDefinitionsFromSourceCollectionAsync([HiXClassIdAttribute("METINGEN_INGBEMAT")] HiXCollectionReference sourceMaterials, [HiXClassIdAttribute("METINGEN_INVSJABL")] [HiXParameterAttribute(AllowNull=true)] HiXCollectionReference inputTemplateIds, [HiXClassIdAttribute("METINGEN_TOEDIENSRT")] [HiXParameterAttribute(AllowNull=true)] HiXCollectionReference administrationTypeIds, ServiceQueryOptions options);

        [OperationContractAttribute(Name="GetMyInsertedMaterialDefinitions")]
        [return: HiXClassIdAttribute("METINGEN_INGBEMAT")]
        Task<ExchangeCollection> GetMyInsertedMaterialDefinitionsAsync(ServiceQueryOptions options);
    }
}
