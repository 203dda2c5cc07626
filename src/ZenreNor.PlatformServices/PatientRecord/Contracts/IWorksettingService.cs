/*
 * Declares, as a service contract, the synchronous operations that fetch generic dossiers,
 * worksettings and viewsettings, the objects within a worksetting, and the navigation items
 * (favorites, start actions, actions, overviews) tied to them. Each operation is tagged with a
 * patient-requirement level and with the class id of what it returns, and each reference parameter
 * carries the class id it expects. Operations that return one ExchangeObject take
 * ServiceViewOptions, and those that return an ExchangeCollection take ServiceQueryOptions. The
 * worksetting reference that most operations accept has the same class id that GetMyWorksettings,
 * GetMyViewsettings and GetMyFilledViewsettingsForPatient put on their results.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using HiXParameterAttribute = ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute;

namespace ZenreNor.PlatformServices.PatientRecord.Contracts {

	/// <summary>
	/// IWorksettingServiceAsync also names itself IWorksettingService, so this contract namespace
	/// must stay equal to the one on that interface, or the two no longer describe the same
	/// contract.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract")]
	public interface IWorksettingService {

		/// <summary>
		/// Takes no reference, so the single dossier returned is selected without any input beyond
		/// the view options; the plural variant below takes query options instead.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId(ClassId = "DOSSIER_GENDOSS")]
		ExchangeObject GetPatientGenericDossier(ServiceViewOptions options);

		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId(ClassId = "DOSSIER_GENDOSS")]
		ExchangeCollection GetPatientGenericDossiers(ServiceQueryOptions options);

		/// <summary>
		/// GetMyWorksettings and GetMyViewsettings are the only operations in this contract marked
		/// Optional for patient; every other operation is marked No.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		[return: HiXClassId("DOSSIER_WERKSETTING")]
		ExchangeCollection GetMyWorksettings(ServiceQueryOptions options);

		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		[return: HiXClassId("DOSSIER_WERKSETTING")]
		ExchangeCollection GetMyViewsettings(ServiceQueryOptions options);

		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("DOSSIER_WERKSETTING")]
		ExchangeCollection GetMyFilledViewsettingsForPatient(ServiceQueryOptions options);

		/// <summary>
		/// currentWorksetting is marked AllowNull, so callers may pass null when there is no
		/// current worksetting; the result carries the same class id as that parameter.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId(ClassId = "DOSSIER_WERKSETTING")]
		ExchangeObject GetMyPreferredWorksettingForPatient([HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "DOSSIER_WERKSETTING")]
			HiXObjectReference currentWorksetting, ServiceViewOptions options);

		/// <summary>
		/// Takes a worksetting reference and returns one DOSSIER_WSOBJECT item;
		/// GetWorksettingObjects below returns the collection form for the same kind of reference.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId(ClassId = "DOSSIER_WSOBJECT")]
		ExchangeObject GetWorksettingObject([HiXClassId(ClassId = "DOSSIER_WERKSETTING")] HiXObjectReference worksetting, ServiceViewOptions options);

		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("DOSSIER_WSOBJECT")]
		ExchangeCollection GetWorksettingObjects([HiXClassId(ClassId = "DOSSIER_WERKSETTING")] HiXObjectReference worksetting, ServiceQueryOptions options);

		/// <summary>
		/// worksettingObject is marked AllowNull, so favorites can be requested for a worksetting
		/// alone; unlike the next three operations, this one takes no list of sub-context objects.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("SHELL_NAVBASE")]
		ExchangeCollection GetFavorites([HiXClassId(ClassId = "DOSSIER_WERKSETTING")] HiXObjectReference worksetting,
			[HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "DOSSIER_WSOBJECT")] HiXObjectReference worksettingObject, ServiceQueryOptions options);

		/// <summary>
		/// GetDefaultStartActions, GetActions and GetOverviews share one parameter shape: a
		/// required worksetting reference, a nullable worksetting-object reference, a list of
		/// sub-context object references and query options, and all three return SHELL_NAVBASE
		/// items.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("SHELL_NAVBASE")]
		ExchangeCollection GetDefaultStartActions([HiXClassId(ClassId = "DOSSIER_WERKSETTING")] HiXObjectReference worksetting,
			[HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "DOSSIER_WSOBJECT")] HiXObjectReference worksettingObject, List<HiXObjectReference> subContextObjects, ServiceQueryOptions options);

		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("SHELL_NAVBASE")]
		ExchangeCollection GetActions([HiXClassId(ClassId = "DOSSIER_WERKSETTING")] HiXObjectReference worksetting,
			[HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "DOSSIER_WSOBJECT")] HiXObjectReference worksettingObject, List<HiXObjectReference> subContextObjects, ServiceQueryOptions options);

		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("SHELL_NAVBASE")]
		ExchangeCollection GetOverviews([HiXClassId(ClassId = "DOSSIER_WERKSETTING")] HiXObjectReference worksetting,
			[HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "DOSSIER_WSOBJECT")] HiXObjectReference worksettingObject, List<HiXObjectReference> subContextObjects, ServiceQueryOptions options);

		/// <summary>
		/// Takes a practitioner reference tagged CSZISLIB_ARTS instead of a worksetting, and
		/// returns one generic dossier with the same class id as GetPatientGenericDossier.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
		[return: HiXClassId("DOSSIER_GENDOSS")]
		ExchangeObject GetPreferredActiveGenericDossierForPractitioner([HiXClassId(ClassId = "CSZISLIB_ARTS")]
			HiXObjectReference practitioner, ServiceViewOptions options);
	}

}
