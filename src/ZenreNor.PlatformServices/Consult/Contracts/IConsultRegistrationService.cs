using System;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Consult.Contracts
{
	/// <summary>
	/// The namespace becomes the prefix of every action name, as in the action strings built in the
	/// proxy. Changing it breaks clients that were built against the old value.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IConsultRegistrationService
	{
		/// <summary>
		/// Returns a new consult registration, initialized with the current patient and user.
		/// </summary>
		/// <param name="objectsProviderId">Id of the 'VestaZisReg_Aanmaak'. Currently only available on the 'VertrouwdOnderzoek_Toevoegen' parameter mutation.</param>
		/// <param name="options">Specifies the fields on the consult registration found in <see cref="ConsultContractConstants.Registration.Fields"/> </param>
		/// <returns>A CONSULT_REGISTRATION The registration id can be retrieved with <see cref="ConsultContractConstants.Registration.Fields.Registration"/></returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(ConsultContractConstants.Registration.ClassId)]
		[return: HiXClassId("CONSULT_REG_DFT")]
		[Obsolete]
		ExchangeObject AddConsultRegistration([HiXClassId("SYSTEEM_OBJSPROVIDER")] HiXObjectReference objectsProviderId, ServiceViewOptions options);

		/// <summary>
		/// Returns a new consult registration, initialized with the current patient and user.
		/// </summary>
		/// <param name="objectsProviderId">Id of the 'VestaZisReg_Aanmaak'. Currently only available on the 'VertrouwdOnderzoek_Toevoegen' parameter mutation.</param>
		/// <param name="templateId">The template to apply</param>
		/// <param name="options">Specifies the fields on the consult registration found in <see cref="ConsultContractConstants.Registration.Fields"/> </param>
		/// <returns>A CONSULT_REGISTRATION The registration id can be retrieved with <see cref="ConsultContractConstants.Registration.Fields.Registration"/></returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(ConsultContractConstants.Registration.ClassId)]
		[return: HiXClassId("CONSULT_REG_DFT")]
		ExchangeObject AddConsultRegistrationWithTemplate([HiXClassId("SYSTEEM_OBJSPROVIDER")]HiXObjectReference objectsProviderId, [HiXClassId("CONSULT_TEMPLATE"), HiXParameter(AllowNull = true)] HiXObjectReference templateId, ServiceViewOptions options);

		/// <summary>
		/// Returns a new consult registration, initialized with the current patient and user.
		/// </summary>
		/// <param name="objectsProviderId">Id of the 'VestaZisReg_Aanmaak'. Currently only available on the 'VertrouwdOnderzoek_Toevoegen' parameter mutation.</param>
		/// <param name="dossierContextId">The dossier context to add the consult registration to</param>
		/// <param name="templateId">The template to apply</param>
		/// <param name="options">Specifies the fields on the consult registration found in <see cref="ConsultContractConstants.Registration.Fields"/> </param>
		/// <returns>A CONSULT_REGISTRATION The registration id can be retrieved with <see cref="ConsultContractConstants.Registration.Fields.Registration"/></returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(ConsultContractConstants.Registration.ClassId)]
		[return: HiXClassId("CONSULT_REG_DFT")]
		ExchangeObject AddConsultRegistrationWithContextAndTemplate([HiXClassId("SYSTEEM_OBJSPROVIDER")] HiXObjectReference objectsProviderId, [HiXClassId("DOSSIER_PATSDOSS")] HiXObjectReference dossierContextId, [HiXClassId("CONSULT_TEMPLATE"), HiXParameter(AllowNull = true)] HiXObjectReference templateId, ServiceViewOptions options);

		/// <summary>
		/// Returns a new consult registration, initialized with the current patient, user and selected accesslevel.
		/// </summary>
		/// <param name="objectsProviderId">Id of the 'VestaZisReg_Aanmaak'</param>
		/// <param name="accessLevelId">The selected access level for the registration</param>
		/// <param name="templateId">The template to apply</param>
		/// <param name="dossierContextId">The dossier context to work in</param>
		/// <param name="options">Specifies the fields on the consult registration found in <see cref="ConsultContractConstants.Registration.Fields"/> </param>
		/// <returns>A CONSULT_REGISTRATION The registration id can be retrieved with <see cref="ConsultContractConstants.Registration.Fields.Registration"/></returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(ConsultContractConstants.Registration.ClassId)]
		[return: HiXClassId("CONSULT_REG_DFT")]
		ExchangeObject AddConsultRegistrationForAccessLevel([HiXClassId("SYSTEEM_OBJSPROVIDER")]HiXObjectReference objectsProviderId, [HiXClassId("CONSULT_ACCESS")]HiXObjectReference accessLevelId, [HiXClassId("CONSULT_TEMPLATE"), HiXParameter(AllowNull = true)]HiXObjectReference templateId, [HiXClassId("DOSSIER_PATSDOSS"), HiXParameter(AllowNull = true)]HiXObjectReference dossierContextId, ServiceViewOptions options);

		/// <summary>
		/// Returns a list of all available registration access levels
		/// </summary>
		/// <param name="options">Specifies the fields of the access level object</param>
		/// <returns>A collection of CONSULT_ACCESS, with the fields specified in options.</returns>
		[OperationContract]
		[return:HiXClassId("CONSULT_ACCESS")]
		ExchangeCollection GetRegistrationAccessLevels(ServiceQueryOptions options);

		/// <summary>
		/// Returns true if the user can create a new CONSULT_REGISTRATION
		/// </summary>
		[OperationContract]
		bool CanAddConsultRegistration();

		/// <summary>
		/// Returns the CONSULT_TEMPLATE to use for consults made on a mobile device, with the
		/// fields named in options. Unlike the operations around it, it carries no
		/// HiXPatientRequired, so it can be called without a current patient.
		/// </summary>
		[OperationContract]
		[return: HiXClassId("CONSULT_TEMPLATE")]
		ExchangeObject GetMyMobileConsultTemplate(ServiceViewOptions options);

		/// <summary>
		/// Updates a consult registration
		/// </summary>
		/// <param name="registrationId">the registration to update</param>
		/// <param name="postValues">specifies the fields to update</param>
		/// <param name="viewOptions">Specifies the fields of the newly created registration. Must include the process state and patient</param>
		/// <returns>An ExchangeObjectWithStatus, containing the newly created registration.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(ConsultContractConstants.Registration.ClassId), HiXClassId("CONSULT_REG_DFT")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdateRegistration([HiXClassId("CONSULT_REG_DFT"),HiXClassId(ConsultContractConstants.Registration.ClassId)]HiXObjectReference registrationId, PostValues postValues, ServiceViewOptions viewOptions);

		/// <summary>
		/// Lookup of CSZISLIB_LOCCODE values that may be chosen for the given registration, which
		/// may be a CONSULT_REG_DFT or a CONSULT_REGISTRATION. It requires a current patient.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("CSZISLIB_LOCCODE")]
		ExchangeCollection GetLocationsLookupForRegistration([HiXClassId("CONSULT_REG_DFT"), HiXClassId(ConsultContractConstants.Registration.ClassId)]HiXObjectReference registrationId, ServiceQueryOptions options);

		/// <summary>
		/// Lookup of CSZISLIB_SPEC specialisms that may be chosen for the given registration. Like
		/// the other lookups, it takes either registration class and requires a current patient.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("CSZISLIB_SPEC")]
		ExchangeCollection GetSpecialismsLookupForRegistration([HiXClassId("CONSULT_REG_DFT"), HiXClassId(ConsultContractConstants.Registration.ClassId)]HiXObjectReference registrationId, ServiceQueryOptions options);

		/// <summary>
		/// Lookup of CSZISLIB_ARTS practitioners that may be chosen for the given registration. It
		/// takes either registration class and requires a current patient.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("CSZISLIB_ARTS")]
		ExchangeCollection GetPractitionersLookupForRegistration([HiXClassId("CONSULT_REG_DFT"), HiXClassId(ConsultContractConstants.Registration.ClassId)]HiXObjectReference registrationId, ServiceQueryOptions options);

		/// <summary>
		/// Lookup of EPISODE_DBCPER objects that may be linked to the given registration. It takes
		/// either registration class and requires a current patient.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("EPISODE_DBCPER")]
		ExchangeCollection GetDBCsLookupForRegistration([HiXClassId("CONSULT_REG_DFT"), HiXClassId(ConsultContractConstants.Registration.ClassId)]HiXObjectReference registrationId, ServiceQueryOptions options);

		/// <summary>
		/// Lookup of DCR_VIRTINDI indications for the given registration. It takes either
		/// registration class and requires a current patient.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("DCR_VIRTINDI")]
		ExchangeCollection GetIndicationsLookupForRegistration([HiXClassId("CONSULT_REG_DFT"), HiXClassId(ConsultContractConstants.Registration.ClassId)]HiXObjectReference registrationId, ServiceQueryOptions options);

		/// <summary>
		/// Lookup of CONSULT_TYPE objects for the given registration. Results can be read with
		/// ConsultContractConstants.ConsultType.Fields.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(ConsultContractConstants.ConsultType.ClassId)]
		ExchangeCollection GetConsultTypesLookupForRegistration([HiXClassId("CONSULT_REG_DFT"), HiXClassId(ConsultContractConstants.Registration.ClassId)]HiXObjectReference registrationId, ServiceQueryOptions options);

		/// <summary>
		/// Finalizes a consult registration.
		/// </summary>
		/// <param name="registrationId">the registration to finalize</param>
		/// <param name="options">Specifies the fields on the object</param>
		/// <returns>boolean if registration was finalized</returns>
		[OperationContract]
		[HiXPatientRequired]
		bool FinalizeConsultRegistration([HiXClassId("CONSULT_REG_DFT"),HiXClassId(ConsultContractConstants.Registration.ClassId)]HiXObjectReference registrationId, ServiceViewOptions options);

		/// <summary>
		/// Updates the text of a CONSULT_REGPART
		/// </summary>
		/// <param name="registrationPartId">Id of the regpart to update.</param>
		/// <param name="partText">The new part text to use. Can be HTML or RTF.</param>
		/// <param name="index">index of the consult part to use when applying changes to the last consult of when custom predefined text has been used</param>
		/// <param name="options">Specifies the fields on the newly created part part</param>
		/// <returns>The updated consult part</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(ConsultContractConstants.Consult.ClassId), HiXClassId("CONSULT_REGPART_DFT")]
		ExchangeObject UpdateTextPart([HiXClassId(ConsultContractConstants.Consult.ClassId), HiXClassId("CONSULT_REGPART_DFT")]HiXObjectReference registrationPartId, string partText, int index, ServiceViewOptions options);

		/// <summary>
		/// Deletes a CONSULT_REGPART
		/// </summary>
		/// <param name="registrationPartId">Id of the regpart to delete</param>
		/// <param name="options">Specifies the fields on the newly created part part</param>
		/// <returns>The part part</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(ConsultContractConstants.Consult.ClassId), HiXClassId("CONSULT_REGPART_DFT")]
		ExchangeObject DeletePart([HiXClassId(ConsultContractConstants.Consult.ClassId), HiXClassId("CONSULT_REGPART_DFT")]HiXObjectReference registrationPartId, ServiceViewOptions options);

		/// <summary>
		/// Adds a new textpart to a consult
		/// </summary>
		/// <param name="registrationId">Id of the registration to add a part to</param>
		/// <param name="categoryId">the CONSULT_CATEGORY the textpart is based on</param>
		/// <param name="options">Specifies the fields on the newly created part part</param>
		/// <returns>The newly created part</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(ConsultContractConstants.Consult.ClassId), HiXClassId("CONSULT_REGPART_DFT")]
		ExchangeObject AddTextPart([HiXClassId(ConsultContractConstants.Registration.ClassId),HiXClassId("CONSULT_REG_DFT")]HiXObjectReference registrationId, [HiXClassId(ConsultContractConstants.Category.ClassId)]HiXObjectReference categoryId, ServiceViewOptions options);

		/// <summary>
		/// Gets a consult registration.
		/// </summary>
		/// <param name="registrationId">The registration to fetch.</param>
		/// <param name="options">Specifies the fields to fetch.</param>
		/// <returns>The registration with the fields specified in <paramref name="options"/></returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId(ConsultContractConstants.Registration.ClassId)]
		ExchangeObject GetRegistration([HiXClassId(ConsultContractConstants.Registration.ClassId)]HiXObjectReference registrationId, ServiceViewOptions options);

		/// <summary>
		/// Creates a CONSULT_REG_DFT draft from an existing CONSULT_REGISTRATION and returns it
		/// together with a RegistrationEditStatus. The input accepts only the final registration
		/// class, not a draft.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("CONSULT_REG_DFT")]
        ExchangeObjectWithStatus<RegistrationEditStatus> AddDraftConsultRegistrationByExistingRegistration([HiXClassId(ConsultContractConstants.Registration.ClassId)]HiXObjectReference registrationId, ServiceViewOptions options);

		/// <summary>
		/// Creates a MULTIMED_REQSTUDIES request for the given accession. The accession may be a
		/// registration or a registration part, and the call requires a current patient.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_REQSTUDIES")]
		ExchangeObject AddRequestForSharingInformation([HiXClassId(ConsultContractConstants.Registration.ClassId), HiXClassId(ConsultContractConstants.Consult.ClassId)]HiXObjectReference accessionId, ServiceViewOptions options);
	}
}
