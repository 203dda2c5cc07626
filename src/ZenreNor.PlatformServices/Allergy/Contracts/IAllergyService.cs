/*
 * Declares the allergy service contract twice, over the same two operations: once with direct
 * return values and once returning tasks. The Task-based interface sets its contract Name to
 * IAllergyService and names each operation without the Async suffix. That way both interfaces
 * describe one contract under the same namespace.
 */
namespace ZenreNor.PlatformServices.Allergy.Contracts
{
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;
    
    [ServiceContractAttribute(Namespace="http://schemas.zenrenor.example/platformservices/servicecontract")]
    public interface IAllergyService
    {
        
        /// <summary>
        /// Reads one allergy by object reference; the argument and the result are both tagged with
        /// the allergy class id.
        /// </summary>
        [OperationContractAttribute()]
        [ClientRegistryRegisterGetMethodAttribute()]
        [HiXPatientRequiredAttribute()]
        [return: HiXClassId("ALLERGIE_ALLERGIE")]
        ExchangeObject GetAllergy([HiXClassId("ALLERGIE_ALLERGIE")] HiXObjectReference allergyId, ServiceViewOptions options);
        
        /// <summary>
        /// Returns a collection rather than a single object, and takes an includeExpired flag
        /// alongside the query options.
        /// </summary>
        [OperationContractAttribute()]
        [HiXPatientRequiredAttribute()]
        [return: HiXClassId("ALLERGIE_ALLERGIE")]
        ExchangeCollection GetAllergies(bool includeExpired, ServiceQueryOptions options);
    }
    
    [ServiceContractAttribute(Namespace="http://schemas.zenrenor.example/platformservices/servicecontract", Name="IAllergyService")]
    public interface IAllergyServiceAsync
    {
        
        [OperationContractAttribute(Name="GetAllergy")]
        [ClientRegistryRegisterGetMethodAttribute()]
        [HiXPatientRequiredAttribute()]
        [return: HiXClassId("ALLERGIE_ALLERGIE")]
        System.Threading.Tasks.Task<ExchangeObject> GetAllergyAsync([HiXClassId("ALLERGIE_ALLERGIE")] HiXObjectReference allergyId, ServiceViewOptions options);
        
        [OperationContractAttribute(Name="GetAllergies")]
        [HiXPatientRequiredAttribute()]
        [return: HiXClassId("ALLERGIE_ALLERGIE")]
        System.Threading.Tasks.Task<ExchangeCollection> GetAllergiesAsync(bool includeExpired, ServiceQueryOptions options);
    }
}
