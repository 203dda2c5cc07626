using System;
using System.Linq;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

using ZenreNor.PlatformServices.MultiMedia.Contracts;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
	/// <summary>
	/// See HiX Protocol documentation for explanation of parameters and return value.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IMultiMediaService
	{
		/// <summary>
		/// Indicates if the current patient has a photo attached.
		/// </summary>
		/// <returns>true if the current patient in HiX has a photo.</returns>
		[OperationContract]
		[HiXPatientRequired()]
		bool CurrentPatientHasPhoto();

		/// <summary>
		/// Gets the patient's photo as it is attached to the patient.
		/// </summary>
		/// <param name="settings">The image settings.</param>
		/// <returns>A photo of the current patient, resized as needed.</returns>
		[OperationContract]
		[HiXPatientRequired]
		MultiMediaImageObject GetCurrentPatientPhoto(MultiMediaImageSettings settings);

		/// Get a multimedia document of the attached type.		
		/// <summary>
		/// Gets a multimediadocument by its ID.
		/// </summary>
		/// <param name="documentId">The id of the document to get.</param>
		/// <param name="options">Additional options for the request view options.</param>
		/// <returns>The requested multimedia document.</returns>
		[OperationContract]
		[ClientRegistryRegisterGetMethod]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		[return: HiXClassId("MULTIMED_MULTMDOC")]
		ExchangeObject GetMultiMediaDocument([HiXClassId("MULTIMED_MULTMDOC")] HiXObjectReference documentId, ServiceViewOptions options);

		/// <summary>
		/// Gets a list of all the configurations available.
		/// </summary>
		/// <param name="options">Additional options for the query.</param>
		/// <returns>A list of all the configurations available.</returns>
		[OperationContract]
		[return: HiXClassId("MULTIMED_MULCONF")]
		ExchangeCollection GetMultimediaConfigurations(ServiceViewOptions options);

		/// <summary>
		/// Gets a list of all the documents for a given object id in a specific configuration.
		/// </summary>
		/// <param name="objectId">Id of the object for the documents.</param>
		/// <param name="multimediaConfigurationId">Id of the configuration to obtain the documents from.</param>
		/// <param name="options">Additional options for the query.</param>
		/// <returns>A list of all the documents for a given object id in a specific configuration.</returns>
		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		[return: HiXClassId("MULTIMED_MULTMDOC")]
		ExchangeCollection GetMultimediaDocumentsForObject(
			[DisableHiXClassIdValidation] HiXObjectReference objectId,
			[HiXClassId("MULTIMED_MULCONF")] HiXObjectReference multimediaConfigurationId,
			ServiceQueryOptions options);

		/// <summary>
		/// Gets a list of all the documents for the current patient.
		/// </summary>
		/// <param name="options">Additional options for the query.</param>
		/// <returns>A list of all the documents for the current patient.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_MULTMDOC")]
		ExchangeCollection GetMultimediaDocumentsForPatient(ServiceQueryOptions options);

		/// <summary>
		/// Gets a multimedia configuration by its ID.
		/// </summary>
		/// <param name="multimediaConfigurationId">The id of the configuration to get.</param>
		/// <param name="options">Additional options for the request view options.</param>
		/// <returns>The requested multimedia configuration.</returns>
		[OperationContract]
		[return: HiXClassId("MULTIMED_MULCONF")]
		ExchangeObject GetMultimediaConfiguration([HiXClassId("MULTIMED_MULCONF")] HiXObjectReference multimediaConfigurationId, ServiceViewOptions options);

		/// <summary>
		/// Gets a list of available document types.
		/// </summary>
		/// <returns>A list of available document types.</returns>
		[OperationContract]
		[return: HiXClassId("MULTIMED_DOCUTYPE")]
		ExchangeCollection GetMultimediaDocumentTypes(ServiceViewOptions options);

		/// <summary>
		/// Gets a list of documents, for the current patient, that are available for the current user. 
		/// </summary>
		/// <returns>A list of multimediadocuments.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_MULTMDOC")]
		ExchangeCollection GetPatientMultimediaDocuments(ServiceQueryOptions options);

		/// <summary>
		/// Lists the actions available to the current user, as MULTIMED_MOBILEACTNS elements.
		/// Unlike the document and image calls, this one declares no HiXPatientRequired, so it does
		/// not depend on a patient being selected. Adding that attribute would change which callers
		/// are allowed to use it. GetMyCategories and GetMyCategoriesForAddDocument follow the same
		/// pattern: they are scoped to the user and declare no patient requirement.
		/// </summary>
		[OperationContract]
		[return: HiXClassId("MULTIMED_MOBILEACTNS")]
		ExchangeCollection GetMyActions(ServiceQueryOptions options);

		/// <summary>
		/// Gets the categories that can be used by the user when adding a document to HiX.
		/// </summary>
		/// <returns>A list of categories.</returns>
		[OperationContract]
		[return: HiXClassId("MULTIMED_MULTCATE")]
		ExchangeCollection GetMyCategories(ServiceQueryOptions options);

		/// <summary>
		/// Adds a new multimedia document to HiX using an image from a mobile device.
		/// </summary>
		/// <param name="configId">The ID of the configuration the image will be in.</param>
		/// <param name="image">The image (as bytes) to add to HiX.</param>
		/// <param name="categoryId">Optional. The ID of the category the image will have.</param>
		/// <param name="bodyPartId">Optional. The ID of the body part that is displayed on the image.</param>
		/// <param name="lateralityId">Optional. The ID of the laterally that is displayed on the image.</param>
		/// <returns>True if the image was successfully added, false otherwise.</returns>
		[OperationContract]
		[HiXPatientRequired]
		bool AddPatientImage(
			[HiXClassId("MULTIMED_MULCONF")] HiXObjectReference configId,
			HiXImageValue image,
			[HiXClassId("MULTIMED_MULTCATE")][HiXParameter(AllowNull = true)] HiXObjectReference categoryId,
			[HiXClassId("MULTIMED_BODYPARTS")][HiXParameter(AllowNull = true)] HiXObjectReference bodyPartId,
			[HiXClassId("MULTIMED_LATERALITY")][HiXParameter(AllowNull = true)] HiXObjectReference lateralityId);
        
		/// <summary>
		/// Gets the categories that can be used by the user when adding a document to HiX.
		/// </summary>
		/// <returns>A list of categories.</returns>
		[OperationContract]
		[return: HiXClassId("MULTIMED_MULTCATE")]
		ExchangeCollection GetMyCategoriesForAddDocument(ServiceQueryOptions options);

		/// <summary>
		/// Adds a new multimedia document to HiX using an image from a mobile device.
		/// </summary>
		/// <param name="configId">The ID of the configuration the image will be in.</param>
		/// <param name="image">The image (as bytes) to add to HiX.</param>
		/// <param name="categoryId">Optional. The ID of the category the image will have.</param>
		/// <param name="bodyPartId">Optional. The ID of the body part that is displayed on the image.</param>
		/// <param name="lateralityId">Optional. The ID of the laterally that is displayed on the image.</param>
		/// <param name="documentName">The name given to the document.</param>
		/// <returns>True if the image was successfully added, false otherwise.</returns>
		[OperationContract]
		[HiXPatientRequired]
		bool AddPatientImageWithDocumentName(
			[HiXClassId("MULTIMED_MULCONF")] HiXObjectReference configId,
			HiXImageValue image,
			[HiXClassId("MULTIMED_MULTCATE")][HiXParameter(AllowNull = true)] HiXObjectReference categoryId,
			[HiXClassId("MULTIMED_BODYPARTS")][HiXParameter(AllowNull = true)] HiXObjectReference bodyPartId,
			[HiXClassId("MULTIMED_LATERALITY")][HiXParameter(AllowNull = true)] HiXObjectReference lateralityId,
			string documentName);

		/// <summary>
		/// Add a multimedia request for the specified HiX logic.
		/// </summary>
		/// <param name="HiXLogicId">The HiX Logic to add the request for.</param>
		/// <param name="accessionId">The accession you have selected.</param>
		[Obsolete]
		[OperationContract]
		[HiXPatientRequired]
		bool AddMultiMediaRequestedStudies([HiXClassId("DD_LOGICS")] HiXObjectReference HiXLogicId, string accessionId);

		/// <summary>
		/// Returns the series that belong to one multimedia document of the current patient. The
		/// argument and every element of the result share the MULTIMED_MULTMDOC class id, so an
		/// element can be passed straight back into this method or into GetMultiMediaDocument
		/// without conversion. The ServiceQueryOptions govern the returned collection, as in the
		/// other query calls.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_MULTMDOC")]
		ExchangeCollection GetPatientSeriesForDocument([HiXClassId("MULTIMED_MULTMDOC")] HiXObjectReference documentId, ServiceQueryOptions options);

		/// <summary>
		/// Given the fields you want the documents to grouped by, the method will return all documents for the patient.
		///     The fields names can be found in the multimediadocument group.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_GROUPEDCOLL")]
		ExchangeCollection GetPatientDocuments(string[] groupByFields, ServiceQueryOptions options);

		/// <summary>
		/// Builds the printable collection for one multimedia document. The input must be a
		/// MULTIMED_MULTMDOC reference, but the elements come back as MULTIMED_MMBESTAND, not as
		/// documents. Code that reads the result must therefore not treat the elements as document
		/// references or hand them to the document getters. A current patient is required, as for
		/// the other per-document calls.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_MMBESTAND")]
		ExchangeCollection GetPrintCollectionFromDocument([HiXClassId("MULTIMED_MULTMDOC")] HiXObjectReference documentId, ServiceQueryOptions options);

		/// <summary>
		/// Gets all the documents for the given object.
		/// Documents are grouped by the configurations used to filter the documents and the object fields the user added.
		/// Example
		/// Multimedia configuration 1 is configured to filter all documents for a certain order.
		/// If you call this service with configuration 1 and aan_id of a certain order  the result will be a document collection containg the document in configuration 1 for the requested order.
		/// </summary>
		/// <param name="objectId">The id of the object containing the documents. For example a order number.</param>
		/// <param name="multimediaConfigurationId">The HiX multimedia configuration id.</param>
		/// <param name="groupByFields">The fields used to group the documents.</param>
		/// <param name="options">The service view options</param>
		/// <returns>A grouped collection.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_GROUPEDCOLL")]
		ExchangeCollection GetDocumentsForObject(
			[DisableHiXClassIdValidation] HiXObjectReference objectId,
			[HiXClassId("MULTIMED_MULCONF")] HiXObjectReference multimediaConfigurationId,
			string[] groupByFields,
			ServiceQueryOptions options);

		/// <summary>
		/// Get the composite multimedia request studies for the selected accession.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_REQSTUDIES")]
		ExchangeObject GetStudyRequestForAccession([HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference accessionId, 
			[HiXClassId("MULTIMED_MULCONF")] HiXObjectReference configId, ServiceViewOptions options);

		/// <summary>
		/// Adds a study request for the given accession and returns it as a MULTIMED_REQSTUDIES
		/// object, the same class that GetStudyRequestForAccession returns. Unlike that getter,
		/// this call takes no configuration, so the caller cannot choose which configuration the
		/// request is added under. The accession must be a RONTGEN_RONTVERR reference.
		/// AddRequestForSharingInformation accepts that class plus the lab, WI_DOCUMENT and
		/// MULTIMED_MULTMDOC classes, so lab or document references have to go through that method
		/// instead. A current HiX patient is required.
		/// </summary>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_REQSTUDIES")]
		ExchangeObject AddStudyRequestForAccession(
			[HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference accessionId,
			ServiceViewOptions options);

		/// <summary>
		/// Checks if the user can request sharing information for the given accession.
		/// </summary>
		/// <param name="accessionId">The accession to check.</param>
		[OperationContract]
		[HiXPatientRequired]
		bool CanRequestForSharingInformation(
			[HiXClassId("RONTGEN_RONTVERR")]
			[HiXClassId("LAB_L_AANVRG")]
			[HiXClassId("LAB_L_AANVRG2")]
			[HiXClassId("LAB_L_AANVRG3")]
			[HiXClassId("LAB_L_AANVRG4")]
			[HiXClassId("LAB_L_AANVRG5")]
			[HiXClassId("WI_DOCUMENT")]
			[HiXClassId("MULTIMED_MULTMDOC")]
			HiXObjectReference accessionId);

		/// <summary>
		/// Gets the composite multimedia request studies list. 
		/// </summary>
		/// <param name="accessionId">The accession you are retrieving the sharing request information for.</param>
		/// <param name="configId">The configuration to look in for information. Set this to "-1" to get all results.</param>
		/// <param name="options">Service options.</param>
		/// <returns>The studies requests for the specified accession.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_REQSTUDIES")]
		ExchangeObject GetRequestForSharingInformation(
			[HiXClassId("RONTGEN_RONTVERR")]
			[HiXClassId("LAB_L_AANVRG")]
			[HiXClassId("LAB_L_AANVRG2")]
			[HiXClassId("LAB_L_AANVRG3")]
			[HiXClassId("LAB_L_AANVRG4")]
			[HiXClassId("LAB_L_AANVRG5")]
			[HiXClassId("WI_DOCUMENT")]
			[HiXClassId("MULTIMED_MULTMDOC")]
			HiXObjectReference accessionId,
			[HiXClassId("MULTIMED_MULCONF")] HiXObjectReference configId, ServiceViewOptions options);

		/// <summary>
		/// Adds a new request for sharing information.
		/// </summary>
		/// <param name="accessionId">The accession you are adding a request for.</param>
		/// <param name="options"> The service view options </param>
		/// <returns>The updated request for sharing information view.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_REQSTUDIES")]
		ExchangeObject AddRequestForSharingInformation(
			[HiXClassId("RONTGEN_RONTVERR")]
			[HiXClassId("LAB_L_AANVRG")]
			[HiXClassId("LAB_L_AANVRG2")]
			[HiXClassId("LAB_L_AANVRG3")]
			[HiXClassId("LAB_L_AANVRG4")]
			[HiXClassId("LAB_L_AANVRG5")]
			[HiXClassId("WI_DOCUMENT")]
			[HiXClassId("MULTIMED_MULTMDOC")]
			HiXObjectReference accessionId, ServiceViewOptions options);

		/// <summary>
		/// Adds a draft based on the given multimedia configuration and file
		/// </summary>
		/// <param name="configId"> The multimedia configuration to add the draft to</param>
		/// <param name="data"> The byte[] used to get the draft</param>
		/// <param name="options"> The service view options </param>
		/// <returns>A draft object</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_MULTDRFT")]
		ExchangeObject AddDraftDocument([HiXClassId("MULTIMED_MULCONF")]HiXObjectReference configId, byte[] data, ServiceViewOptions options);

		/// <summary>
		/// Converts a draft document to a HiX multimediadocument.
		/// </summary>
		/// <param name="documents"> The collection of required drafts to convert.</param>
		/// <param name="category">Optional parameter.  The nummer identifying the category of the converted multimediadocument.</param>
		///<param name="bodyPart">Optional parameter. The body part to identifying the category of the converted multimediadocument.</param>
		///<param name="laterality">Optional parameter. The laterality to identifying the category of the converted multimediadocument.</param>
		///<param name="documentName">The name of the document</param>
		[OperationContract]
		[HiXPatientRequired]
		void ConvertDraftDocumentToMultimediaDocument(
			[HiXClassId("MULTIMED_MULTDRFT")] HiXCollectionReference documents,
			[HiXClassId("MULTIMED_MULTCATE")] HiXObjectReference category,
			[HiXClassId("MULTIMED_BODYPARTS")][HiXParameter(AllowNull = true)] HiXObjectReference bodyPart,
			[HiXClassId("MULTIMED_LATERALITY")][HiXParameter(AllowNull = true)] HiXObjectReference laterality,
			string documentName);

		/// <summary>
		/// Gets a draft
		/// </summary>
		/// <param name="draftid"> The unique identifier for the draft  </param>
		/// <param name="options"> The service view options </param>
		/// <returns>The requested draft</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_MULTDRFT")]
		ExchangeObject GetDraftDocument(
			[HiXClassId("MULTIMED_MULTDRFT")]HiXObjectReference draftid,
			ServiceViewOptions options);

		/// <summary>
		/// Sets the status of the given draft documents to expired.
		/// </summary>
		/// <param name="documents">The draft documents to be expired.</param>
		[OperationContract]
		[HiXPatientRequired]
		void SetDraftDocumentsStatusToExpired([HiXClassId("MULTIMED_MULTDRFT")]HiXCollectionReference documents);

		/// <summary>
		///  Adds a draft for an order or other scannable form based on the given multimedia configuration, accession and file.
		/// </summary>
		/// <param name="accession">Order or other scannable form to add the draft to</param>
		/// <param name="data">The byte[] used to get the draft</param>
		/// <param name="options"> The service view options </param>
		/// <returns>The generated draft object</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_MULTDRFT")]
		ExchangeObject AddDraftDocumentForOrderOrFunction(
			[HiXClassId("MULTIMED_MULCONF")] HiXObjectReference config,
			[HiXClassId("ORDERCOM_ORDER")] [HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference accession,
			 byte[] data, 
			ServiceViewOptions options);

		/// <summary>
		/// Gets the multimediadocuments for an order or other scannable form.
		/// </summary>
		/// <param name="accession">The order or other scannable form to get the multimediadocuments from</param>
		/// <param name="options">The service query options</param>
		/// <returns>A collection of multimediadocument</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_GROUPEDCOLL")]
		ExchangeCollection GetMultimediaDocumentsForOrdersOrFunction(
			[HiXClassId("ORDERCOM_ORDER")] [HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference accession,
			ServiceQueryOptions options);

		/// <summary>
		/// Gets the multimediaresult object based of the accession
		/// </summary>
		/// <param name="accession">The order or other scannable form</param>
		/// <param name="options">The service view options used by the function, if empty all fields will
		/// be filled with data.</param>
		/// <returns>A MultimediaResult object</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_RESULT")]
		ExchangeObject GetMultimediaResultForOrderOrFunction(
			[HiXClassId("ORDERCOM_ORDER")] [HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference accession, 
			ServiceViewOptions options);
	}
}
