/*
 * Declares the service contract for administer-action drafts: every operation is a service
 * operation with the patient marked optional, takes HiX object references tagged with the class
 * ids they accept, and ends with a view-options argument. The Add-and-prepare operations build a
 * draft from a prescription ('MEDICAT_RECDEEL') and a dosage-on-time reference, plus either an
 * action model that accepts 'MEDICAT_INFPRSACT' or 'MEDICAT_INFADMACT', or, for the scanned start,
 * a batch number and barcode-parse description string. The other operations fetch, update,
 * validate, approve or annotate an existing draft by its 'MEDICAT_ADMACTDRFT' reference and mostly
 * return the draft again. Validate, ApproveAndFinalize and AdministerAndFinalize instead return
 * the object wrapped with a PostStatus, and the two finalize operations are tagged as returning
 * 'MEDICAT_INFADMACT'.
 */
namespace ZenreNor.PlatformServices.Medication.Contracts;

using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::ZenreNor.PlatformServices.Shared.Protocol;

/// <summary>
/// The contract namespace is the same SharedConstants ServiceContractNS constant that the generated
/// proxies use as the prefix of their action and response URIs, so changing it changes every
/// operation address built from it. Parameter-level attributes carry the class-id rules:
/// dosageOnTimeId and actionModel also carry HiXParameterAttribute(true), and actionModel stacks
/// two HiXClassIdAttribute entries to allow either class.
/// </summary>
[ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace=global::ZenreNor.PlatformServices.Shared.SharedConstants.Addressing.Namespaces.ServiceContractNS)]
public interface IAdministerActionDraftService {


	/// <summary>
	/// GetAdministerActionDraftById operation.
	/// </summary>
	/// <param name="administerActionDraft">ClassId 'MEDICAT_ADMACTDRFT'.</param>
	/// <param name="options">HiX GetAdministerActionDraftById service query options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetAdministerActionDraftById([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_ADMACTDRFT")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionDraft, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);

	/// <summary>
	/// AddAndPrepareScannedStartAdministerActionDraft operation.
	/// </summary>
	/// <param name="prescription">ClassId 'MEDICAT_RECDEEL'.</param>
	/// <param name="dosageOnTimeId">ClassId 'MEDICAT_DOSISOPTIJD'.</param>
	/// <param name="batchNumber">BatchNumber the is used when adding/administering.</param>
	/// <param name="barcodeParseResultDescription">BarcodeParseResultDescription the is used to indicate barcode verification errors.</param>
	/// <param name="options">HiX AddPrepareScannedStart service query options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddAndPrepareScannedStartAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_RECDEEL")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescription, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_DOSISOPTIJD"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, string batchNumber, string barcodeParseResultDescription, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);

	/// <summary>
	/// AddAndPrepareStartAdministerActionDraft operation.
	/// </summary>
	/// <param name="prescription">ClassId 'MEDICAT_RECDEEL'.</param>
	/// <param name="dosageOnTimeId">ClassId 'MEDICAT_DOSISOPTIJD'.</param>
	/// <param name="actionModel">ClassId 'MEDICAT_INFPRSACT' or 'MEDICAT_INFADMACT'.</param>
	/// <param name="options">HiX AddAndPrepareStartAdministerActionDraft options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddAndPrepareStartAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_RECDEEL")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescription, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_DOSISOPTIJD"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFPRSACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFADMACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference actionModel, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);

	/// <summary>
	/// AddAndPrepareRepeatAdministerActionDraft operation.
	/// </summary>
	/// <param name="prescription">ClassId 'MEDICAT_RECDEEL'.</param>
	/// <param name="dosageOnTimeId">ClassId 'MEDICAT_DOSISOPTIJD'.</param>
	/// <param name="actionModel">ClassId 'MEDICAT_INFPRSACT' or 'MEDICAT_INFADMACT'.</param>
	/// <param name="options">HiX AddAndPrepareRepeatAdministerActionDraft service query options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddAndPrepareRepeatAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_RECDEEL")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescription, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_DOSISOPTIJD"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFPRSACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFADMACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference actionModel, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);

	/// <summary>
	/// AddAndPrepareStopAdministerActionDraft operation.
	/// </summary>
	/// <param name="prescription">ClassId 'MEDICAT_RECDEEL'.</param>
	/// <param name="dosageOnTimeId">ClassId 'MEDICAT_DOSISOPTIJD'.</param>
	/// <param name="actionModel">ClassId 'MEDICAT_INFPRSACT' or 'MEDICAT_INFADMACT'.</param>
	/// <param name="options">HiX AddAndPrepareStopAdministerActionDraft service query options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddAndPrepareStopAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_RECDEEL")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescription, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_DOSISOPTIJD"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFPRSACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFADMACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference actionModel, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
	
	/// <summary>
	/// AddAndPreparePauseAdministerActionDraft operation.
	/// </summary>
	/// <param name="prescription">ClassId 'MEDICAT_RECDEEL'.</param>
	/// <param name="dosageOnTimeId">ClassId 'MEDICAT_DOSISOPTIJD'.</param>
	/// <param name="actionModel">ClassId 'MEDICAT_INFPRSACT' or 'MEDICAT_INFADMACT'.</param>
	/// <param name="options">HiX AddAndPreparePauseAdministerActionDraft service query options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddAndPreparePauseAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_RECDEEL")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescription, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_DOSISOPTIJD"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFPRSACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFADMACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference actionModel, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
	
	/// <summary>
	/// AddAndPrepareResumeAdministerActionDraft operation.
	/// </summary>
	/// <param name="prescription">ClassId 'MEDICAT_RECDEEL'.</param>
	/// <param name="dosageOnTimeId">ClassId 'MEDICAT_DOSISOPTIJD'.</param>
	/// <param name="actionModel">ClassId 'MEDICAT_INFPRSACT' or 'MEDICAT_INFADMACT'.</param>
	/// <param name="options">HiX AddAndPrepareResumeAdministerActionDraft service query options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddAndPrepareResumeAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_RECDEEL")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescription, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_DOSISOPTIJD"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFPRSACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFADMACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference actionModel, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
	
	/// <summary>
	/// AddAndPrepareRateAdministerActionDraft operation.
	/// </summary>
	/// <param name="prescription">ClassId 'MEDICAT_RECDEEL'.</param>
	/// <param name="dosageOnTimeId">ClassId 'MEDICAT_DOSISOPTIJD'.</param>
	/// <param name="actionModel">ClassId 'MEDICAT_INFPRSACT' or 'MEDICAT_INFADMACT'.</param>
	/// <param name="options">HiX RateAdministerActionDraft service query options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddAndPrepareRateAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_RECDEEL")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescription, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_DOSISOPTIJD"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFPRSACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFADMACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference actionModel, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
	
	/// <summary>
	/// AddAndPrepareBolusAdministerActionDraft operation.
	/// </summary>
	/// <param name="prescription">ClassId 'MEDICAT_RECDEEL'.</param>
	/// <param name="dosageOnTimeId">ClassId 'MEDICAT_DOSISOPTIJD'.</param>
	/// <param name="actionModel">ClassId 'MEDICAT_INFPRSACT' or 'MEDICAT_INFADMACT'.</param>
	/// <param name="options">HiX AddAndPrepareBolusAdministerActionDraft service query options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddAndPrepareBolusAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_RECDEEL")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescription, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_DOSISOPTIJD"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dosageOnTimeId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFPRSACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFADMACT"), ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference actionModel, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);


	/// <summary>
	/// GetAndPrepareCorrectAdministerActionDraft operation.
	/// </summary>
	/// <param name="administerAction">ClassId 'MEDICAT_INFADMACT'.</param>
	/// <param name="prescription">ClassId 'MEDICAT_RECDEEL'.</param>
	/// <param name="options">HiX GetAndPrepareCorrectAdministerActionDraft options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetAndPrepareCorrectAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_INFADMACT")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerAction, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_RECDEEL")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference prescription, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);

	/// <summary>
	/// UpdateAdministerActionDraft operation.
	/// </summary>
	/// <param name="administerActionDraft">ClassId 'MEDICAT_ADMACTDRFT'.</param>
	/// <param name="value">Element value to be updated.</param>
	/// <param name="options">HiX UpdateAdministerActionDraft service query options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject UpdateAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_ADMACTDRFT")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionDraft, ElementValue value, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);

	/// <summary>
	/// ValidateAdministerActionDraft operation.
	/// </summary>
	/// <param name="administerActionDraft">ClassId 'MEDICAT_ADMACTDRFT'.</param>
	/// <param name="batchNumber">BatchNumber the is used when adding/administering.</param>
	/// <param name="options">HiX ValidateAdministerActionDraft service query options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<PostStatus> ValidateAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_ADMACTDRFT")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionDraft, string batchNumber, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);

	
	/// <summary>
	/// ApproveAndFinalizeAdministerActionDraft operation.
	/// </summary>
	/// <param name="administerActionDraft">ClassId 'MEDICAT_ADMACTDRFT'.</param>
	/// <param name="batchNumber">BatchNumber the is used when adding/administering.</param>
	/// <param name="options">HiX ApproveAndFinalizeAdministerActionDraft options.</param>
	/// <returns>Object with class id 'MEDICAT_INFADMACT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_INFADMACT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<PostStatus> ApproveAndFinalizeAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_ADMACTDRFT")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionDraft, string batchNumber, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
	

	/// <summary>
	/// AdministerAndFinalizeAdministerActionDraft operation.
	/// </summary>
	/// <param name="administerActionDraft">ClassId 'MEDICAT_ADMACTDRFT'.</param>
	/// <param name="batchNumber">BatchNumber the is used when adding/administering.</param>
	/// <param name="options">HiX AdministerAndFinalizeAdministerActionDraft options.</param>
	/// <returns>Object with class id 'MEDICAT_INFADMACT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_INFADMACT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<PostStatus> AdministerAndFinalizeAdministerActionDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_ADMACTDRFT")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionDraft, string batchNumber, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
	
	/// <summary>
	/// ApproveAdministerActionDraft operation.
	/// </summary>
	/// <param name="administerActionDraft">ClassId 'MEDICAT_ADMACTDRFT'.</param>
	/// <param name="options">HiX ApproveAdministerActionDraft options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(),ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject ApproveAdministerActionDraft(
		[ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_ADMACTDRFT")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionDraft, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);

	/// <summary>
	/// AddAdministrationNote operation.
	/// </summary>
	/// <param name="administerActionDraft">ClassId 'MEDICAT_ADMACTDRFT'.</param>
	/// <param name="note">Note to add.</param>
	/// <param name="options">The options.</param>
	/// <returns>Object with class id 'MEDICAT_ADMACTDRFT'.</returns>
	[ZenreNor.PlatformServices.Shared.OperationContractAttribute(), ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.Optional)]
	[return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MEDICAT_ADMACTDRFT")]
	global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddAdministrationNote([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MEDICAT_ADMACTDRFT")]
		global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference administerActionDraft, string note, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
}
