/*
 * Declares the WCF contract for reading core data items of class DOSSIER_KERNGEGEVEN. It returns
 * items of one group for the patient, items of one group tied to another object, treatment
 * limitations, and patient-context core data.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.CoreData.Contracts
{
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface ICoreDataService
	{
		/// <summary>
		/// Every operation here carries HiXPatientRequired and none carries RequiredSecurityLevel,
		/// unlike the configuration contract.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(CoreDataContractConstants.CoreDataItem.ClassId)]
		ExchangeCollection GetCoreDataForPatient(
			[HiXClassId(CoreDataContractConstants.CoreDataGroup.ClassId)]
			HiXObjectReference coreDataGroupId,
			ServiceQueryOptions options);

		/// <summary>
		/// Only the group reference is pinned to DOSSIER_KERNGROEP; coreDataObjectId carries
		/// DisableHiXClassIdValidation instead of a class id.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(CoreDataContractConstants.CoreDataItem.ClassId)]
		ExchangeCollection GetCoreDataForObject(
			[HiXClassId(CoreDataContractConstants.CoreDataGroup.ClassId)]
			HiXObjectReference coreDataGroupId,
			[DisableHiXClassIdValidation]
			HiXObjectReference coreDataObjectId,
			ServiceQueryOptions options);

		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(CoreDataContractConstants.CoreDataItem.ClassId)]
		ExchangeCollection GetTreatmentLimitationsForPatient(ServiceQueryOptions options);

		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(CoreDataContractConstants.CoreDataItem.ClassId)]
		ExchangeCollection GetPatientContextCoreDataForPatient(ServiceQueryOptions options);
	}
}
