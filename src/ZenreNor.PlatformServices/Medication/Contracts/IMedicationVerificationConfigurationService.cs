/*
 * Declares a medication configuration contract with two lookups, verification types and a medicine
 * search. It comes in a blocking form and a task-returning form that share contract and operation
 * names.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

// ReSharper disable once CheckNamespace
namespace ZenreNor.PlatformServices.Medication.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IMedicationVerificationConfigurationService
    {
        /// <summary>
        /// Both operations set RequiredSecurityLevel with MinimumLevel = None, and neither carries
        /// HiXPatientRequired. The MEDICAT_VERFTYPE records returned here are the class that
        /// GetLastVerifiedRecipe accepts as verificationTypeIds.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("MEDICAT_VERFTYPE")]
        ExchangeCollection GetVerificationTypes(
            ServiceQueryOptions options
        );

        /// <summary>
        /// Returns MEDICAT_GENZOEKRES records selected by searchText and query options.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("MEDICAT_GENZOEKRES")]
        ExchangeCollection SearchMedicines(
            string searchText,
            ServiceQueryOptions options
        );
    }

    /// <summary>
    /// Name ties this task-returning interface to IMedicationVerificationConfigurationService, so
    /// operation names and attributes must stay in step with it.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IMedicationVerificationConfigurationService")]
    public interface IMedicationVerificationConfigurationServiceAsync
    {
        [OperationContract(Name = "GetVerificationTypes")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("MEDICAT_VERFTYPE")]
        Task<ExchangeCollection> GetVerificationTypesAsync(
            ServiceQueryOptions options
        );

        [OperationContract(Name = "SearchMedicines")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("MEDICAT_GENZOEKRES")]
        Task<ExchangeCollection> SearchMedicinesAsync(
            string searchText,
            ServiceQueryOptions options
        );
    }
}
