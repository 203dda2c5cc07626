/*
 * Restates the worksetting service contract in task-based form, so each operation can be awaited
 * instead of blocking the caller. Every method returns a Task of the ExchangeObject or
 * ExchangeCollection that its synchronous counterpart returns, and it keeps the same parameters,
 * patient-requirement level and class-id tags. The contract Name and each OperationContract Name
 * leave out the Async suffix, so the names on the wire match those of IWorksettingService. Any
 * change to an operation here must also be made in that interface, or the two interfaces stop
 * describing one contract.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;
using HiXParameterAttribute = ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute;

namespace ZenreNor.PlatformServices.PatientRecord.Contracts {

	/// <summary>
	/// Name is set to IWorksettingService, so this interface maps to the same contract name as the
	/// synchronous one and not to its own type name; the namespace must match too.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IWorksettingService")]
	public interface IWorksettingServiceAsync {

		/// <summary>
		/// The Name given here equals the synchronous operation's name, and every method below
		/// follows the same pattern of method name minus the Async suffix.
		/// </summary>
		[OperationContract(Name = "GetPatientGenericDossier")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId(ClassId = "DOSSIER_GENDOSS")]
		Task<ExchangeObject> GetPatientGenericDossierAsync(ServiceViewOptions options);

		[OperationContract(Name = "GetPatientGenericDossiers")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId(ClassId = "DOSSIER_GENDOSS")]
		Task<ExchangeCollection> GetPatientGenericDossiersAsync(ServiceQueryOptions options);

		/// <summary>
		/// As in the synchronous contract, GetMyWorksettingsAsync and GetMyViewsettingsAsync are
		/// the only operations marked Optional for patient.
		/// </summary>
		[OperationContract(Name = "GetMyWorksettings")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		[return: HiXClassId("DOSSIER_WERKSETTING")]
		Task<ExchangeCollection> GetMyWorksettingsAsync(ServiceQueryOptions options);

		[OperationContract(Name = "GetMyViewsettings")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		[return: HiXClassId("DOSSIER_WERKSETTING")]
		Task<ExchangeCollection> GetMyViewsettingsAsync(ServiceQueryOptions options);

		[OperationContract(Name = "GetMyFilledViewsettingsForPatient")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("DOSSIER_WERKSETTING")]
		Task<ExchangeCollection> GetMyFilledViewsettingsForPatientAsync(ServiceQueryOptions options);

		/// <summary>
		/// currentWorksetting is marked AllowNull, so null may be passed when there is no current
		/// worksetting; awaiting the task yields one worksetting object.
		/// </summary>
		[OperationContract(Name = "GetMyPreferredWorksettingForPatient")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId(ClassId = "DOSSIER_WERKSETTING")]
		Task<ExchangeObject> GetMyPreferredWorksettingForPatientAsync([HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "DOSSIER_WERKSETTING")]
			HiXObjectReference currentWorksetting, ServiceViewOptions options);

		[OperationContract(Name = "GetWorksettingObject")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId(ClassId = "DOSSIER_WSOBJECT")]
		Task<ExchangeObject> GetWorksettingObjectAsync([HiXClassId(ClassId = "DOSSIER_WERKSETTING")] HiXObjectReference worksetting, ServiceViewOptions options);

		/// <summary>
		/// Returns the collection form of GetWorksettingObjectAsync for the same kind of
		/// worksetting reference, so it takes query options instead of view options.
		/// </summary>
		[OperationContract(Name = "GetWorksettingObjects")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("DOSSIER_WSOBJECT")]
		Task<ExchangeCollection> GetWorksettingObjectsAsync([HiXClassId(ClassId = "DOSSIER_WERKSETTING")] HiXObjectReference worksetting, ServiceQueryOptions options);

		/// <summary>
		/// worksettingObject is nullable here as well, and unlike the three operations after it,
		/// this one takes no list of sub-context objects.
		/// </summary>
		[OperationContract(Name = "GetFavorites")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("SHELL_NAVBASE")]
		Task<ExchangeCollection> GetFavoritesAsync([HiXClassId(ClassId = "DOSSIER_WERKSETTING")] HiXObjectReference worksetting,
			[HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "DOSSIER_WSOBJECT")] HiXObjectReference worksettingObject, ServiceQueryOptions options);

		/// <summary>
		/// Shares one parameter shape with GetActionsAsync and GetOverviewsAsync: a required
		/// worksetting, a nullable worksetting object, a list of sub-context references and query
		/// options, and all three resolve to SHELL_NAVBASE items.
		/// </summary>
		[OperationContract(Name = "GetDefaultStartActions")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("SHELL_NAVBASE")]
		Task<ExchangeCollection> GetDefaultStartActionsAsync([HiXClassId(ClassId = "DOSSIER_WERKSETTING")] HiXObjectReference worksetting,
			[HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "DOSSIER_WSOBJECT")] HiXObjectReference worksettingObject, List<HiXObjectReference> subContextObjects, ServiceQueryOptions options);

		[OperationContract(Name = "GetActions")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("SHELL_NAVBASE")]
		Task<ExchangeCollection> GetActionsAsync([HiXClassId(ClassId = "DOSSIER_WERKSETTING")] HiXObjectReference worksetting,
			[HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "DOSSIER_WSOBJECT")] HiXObjectReference worksettingObject, List<HiXObjectReference> subContextObjects, ServiceQueryOptions options);

		[OperationContract(Name = "GetOverviews")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("SHELL_NAVBASE")]
		Task<ExchangeCollection> GetOverviewsAsync([HiXClassId(ClassId = "DOSSIER_WERKSETTING")] HiXObjectReference worksetting,
			[HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "DOSSIER_WSOBJECT")] HiXObjectReference worksettingObject, List<HiXObjectReference> subContextObjects, ServiceQueryOptions options);

		/// <summary>
		/// The only operation keyed by a practitioner reference; its result uses the same generic
		/// dossier class id as GetPatientGenericDossierAsync.
		/// </summary>
		[OperationContract(Name = "GetPreferredActiveGenericDossierForPractitioner")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("DOSSIER_GENDOSS")]
		Task<ExchangeObject> GetPreferredActiveGenericDossierForPractitionerAsync([HiXClassId(ClassId = "CSZISLIB_ARTS")]
			HiXObjectReference practitioner, ServiceViewOptions options);
	}

}
