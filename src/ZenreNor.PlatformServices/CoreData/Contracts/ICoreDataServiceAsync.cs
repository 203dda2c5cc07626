using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.CoreData.Contracts
{
    /// <summary>
    /// Kerngegevensservice
    /// </summary>
    [ServiceContract(Name = "ICoreDataService", Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface ICoreDataServiceAsync
    {
        /// <summary>
        /// Returns an ExchangeCollection containing the CoreDataTypes (kerngegeventypen) 
        /// for all core data as selected for a HiXPatient.
        /// </summary>
        /// <param name="coreDataGroupId">ID of the corredata group to execute query for.</param>
        /// <param name="options">Query options for response (e.g: MaxObjects).</param>
        [OperationContract(Name = "GetCoreDataForPatient")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_KERNGEGEVEN")]
        Task<ExchangeCollection> GetCoreDataForPatientAsync
        (
            [HiXClassId("DOSSIER_KERNGROEP")] HiXObjectReference coreDataGroupId,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Returns an ExchangeCollection containing a single CoreDataType (kerngegeventype) 
        /// for a HiXPatient. Exchanges with a subtype will also return these subtypes.
        /// </summary>
        /// <param name="coreDataGroupId">ID of the corredata group to execute query for.</param>
        /// <param name="coreDataObjectId">Object ID of the corredata type to execute query for.</param>
        /// <param name="options">Query options for response (e.g: MaxObjects).</param>
        [OperationContract(Name = "GetCoreDataForObject")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_KERNGEGEVEN")]
        Task<ExchangeCollection> GetCoreDataForObjectAsync
        (
            [HiXClassId("DOSSIER_KERNGROEP")] HiXObjectReference coreDataGroupId,
            [DisableHiXClassIdValidation] HiXObjectReference coreDataObjectId,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Returns restrictive treatment limitations for a patient
        /// </summary>
        [OperationContract(Name = "GetTreatmentLimitationsForPatient")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_KERNGEGEVEN")]
        Task<ExchangeCollection> GetTreatmentLimitationsForPatientAsync
        (
            ServiceQueryOptions options
        );

        /// <summary>
        /// Returns an ExchangeCollection containing the CoreDataTypes (kerngegeventypen) 
        /// for all core data as selected for a HiXPatient.
        /// </summary>
        /// <param name="options">Query options for response (e.g: MaxObjects).</param>
        [OperationContract(Name = "GetPatientContextCoreDataForPatient")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_KERNGEGEVEN")]
        Task<ExchangeCollection> GetPatientContextCoreDataForPatientAsync
        (
            ServiceQueryOptions options
        );
    }
}
