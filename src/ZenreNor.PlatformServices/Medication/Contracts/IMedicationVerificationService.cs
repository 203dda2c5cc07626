/*
 * Declares patient-bound verification operations: reading the last verified recipe for given
 * verification types, reading the patient's verification record, and adding one from posted
 * values. Each operation sets PatientRequired = Required. The task-returning interface repeats
 * them under the same contract and operation names.
 */
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

// ReSharper disable once CheckNamespace
namespace ZenreNor.PlatformServices.Medication.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IMedicationVerificationService
    {
        /// <summary>
        /// verificationTypeIds takes a MEDICAT_VERFTYPE collection as returned by
        /// GetVerificationTypes. The result is a single MEDICAT_RECEPT object even though the
        /// options are ServiceQueryOptions.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("MEDICAT_RECEPT")]
        ExchangeObject GetLastVerifiedRecipe(
            [HiXClassId("MEDICAT_VERFTYPE")]HiXCollectionReference verificationTypeIds,
            ServiceQueryOptions options
        );

		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		[return: HiXClassId("MEDICAT_PATVERIFY")]
		ExchangeObject GetPatientVerification(
			ServiceViewOptions options
		);

		/// <summary>
		/// Input is a PostValues bag instead of typed parameters, and the result is a bool, so no
		/// return class id is set. The options parameter is named viewOptions here, unlike the
		/// other operations.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		bool AddPatientVerification(
			PostValues postValues
			, ServiceViewOptions viewOptions
		);
    }

    /// <summary>
    /// Name binds this interface to IMedicationVerificationService, so its parameters and
    /// attributes must match that interface one for one.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IMedicationVerificationService")]
    public interface IMedicationVerificationServiceAsync
    {
        [OperationContract(Name = "GetLastVerifiedRecipe")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("MEDICAT_RECEPT")]
        Task<ExchangeObject> GetLastVerifiedRecipeAsync(
            [HiXClassId("MEDICAT_VERFTYPE")]HiXCollectionReference verificationTypeIds,
            ServiceQueryOptions options
        );

		[OperationContract(Name = "GetPatientVerification")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		[return: HiXClassId("MEDICAT_PATVERIFY")]
		Task<ExchangeObject> GetPatientVerificationAsync(
			ServiceViewOptions options
		);

		[OperationContract(Name = "AddPatientVerification")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		Task<bool> AddPatientVerificationAsync(
			PostValues postValues
			, ServiceViewOptions viewOptions
		);
    }
}
