using ZenreNor.PlatformServices.Lab.Contracts.Data;
using ZenreNor.PlatformServices.Shared;
using static ZenreNor.PlatformServices.Shared.AllowExecution;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Lab.Contracts
{
	///<summary>
	/// ILabConfigurationService
	///</summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface ILabConfigurationService
	{
		#region Old methods

		#region LAB_SJABLO

		/// <summary>
		/// Fetches one lab template by reference; it is registered as a client-registry get method,
		/// so clients can resolve a LAB_SJABLO reference through this operation. Callers need at
		/// least Developer security level.
		/// </summary>
		[OperationContract]
		[return: HiXClassId("LAB_SJABLO")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Developer)]
		[ClientRegistryRegisterGetMethod]
		ExchangeObject GetLabTemplate(
			[HiXClassId("LAB_SJABLO")] HiXObjectReference labTemplate,
			ServiceViewOptions options
		);

		/// <summary>
		/// Returns lab templates filtered by a lab source, so the source reference must point to a
		/// LAB_BRON object while the returned items are LAB_SJABLO objects. Unlike the
		/// single-template getter, this method is not registered as a client-registry get method.
		/// </summary>
		[OperationContract]
		[return: HiXClassId("LAB_SJABLO")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Developer)]
		ExchangeCollection GetMyLabTemplates(
			[HiXClassId("LAB_BRON")] HiXObjectReference source,
			ServiceQueryOptions options
		);

		#endregion LAB_SJABLO

		#region LAB_STATUS

		/// <summary>
		/// Retrieves all possible lab request statuses.
		/// </summary>
		/// <returns>All possible lab request statuses</returns>
		[OperationContract]
		[return: HiXClassId("LAB_O_STATUS")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Developer)]
		ExchangeCollection GetLabRequestStatuses(ServiceQueryOptions options);

		/// <summary>
		/// Retrieves all possible lab result statuses.
		/// </summary>
		/// <returns>All possible lab result statuses</returns>
		[OperationContract]
		[return: HiXClassId("LAB_U_STATUS")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Developer)]
		ExchangeCollection GetLabResultStatuses(ServiceQueryOptions options);

		#endregion LAB_STATUS

		#region LAB_BRON

		/// <summary>
		/// Returns every lab source as a collection; the single-source variant below is the one
		/// that clients resolve references through, because only it carries the client-registry
		/// registration.
		/// </summary>
		[OperationContract]
		[return: HiXClassId("LAB_BRON")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Developer)]
		ExchangeCollection GetLabSources(ServiceQueryOptions options);

		/// <summary>
		/// Resolves a single LAB_BRON reference. The parameter and return class ids must stay
		/// equal, because the client registry maps references of this class to this method.
		/// </summary>
		[OperationContract]
		[return: HiXClassId("LAB_BRON")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Developer)]
		[ClientRegistryRegisterGetMethod]
		ExchangeObject GetLabSource(
			[HiXClassId("LAB_BRON")] HiXObjectReference labSource,
			ServiceViewOptions options
		);

		#endregion LAB_BRON

		#region ORDERLAB_AANVRDEF

		/// <summary>
		/// Get a definition by it's hisid
		/// </summary>
		/// <param name="definitionId">the id of the definition</param>
		/// <param name="options">the query options to use when retrieving the definition</param>
		/// <returns>A view on the requested definition</returns>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Developer)]
		LabOrderDefinitionModel GetLabOrderDefinition(
			[HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId,
			ServiceViewOptions options
		);

		#endregion ORDERLAB_AANVRDEF

		#region ORDERLAB_PRIKRONDE

		/// <summary>
		/// Get samplemoments which are used in a definition
		/// </summary>
		/// <param name="definitionId">The definition</param>
		/// <returns>Al od the samplemomennts of the definition</returns>
		[OperationContract]
		[return: HiXClassId("ORDERLAB_PRIKRONDE")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Developer)]
		ExchangeCollection GetLabRequestSampleCollectionMoments(
			[HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options);

		/// <summary>
		/// Retrieves a sample collection moment.
		/// </summary>
		/// <param name="momentId">The id of the moment that should be retrieved.</param>
		/// <param name="options">Query options.</param>
		/// <returns>The requested moment.</returns>
		[OperationContract]
		[return: HiXClassId("ORDERLAB_PRIKRONDE")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Developer)]
		[ClientRegistryRegisterGetMethod]
		ExchangeObject GetLabRequestSampleCollectionMoment([HiXClassId("ORDERLAB_PRIKRONDE")] HiXObjectReference momentId, ServiceViewOptions options);

		#endregion ORDERLAB_PRIKRONDE

		#region ORDERLAB_AANVRDEF

		/// <summary>
		/// Get a labrequest definition by it's hisid
		/// </summary>
		/// <param name="definitionId">the id of the definition</param>
		/// <param name="options">the query options to use when retrieving the definition</param>
		/// <returns>A view on the requested definition</returns>
		[OperationContract]
		[return: HiXClassId("ORDERLAB_AANVRDEF")]
		[ClientRegistryRegisterGetMethod]
		ExchangeObject GetLabRequestDefinition(
			[HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId,
			ServiceViewOptions options
		);

		/// <summary>
		/// Get samplemoments which are used in a definition
		/// </summary>
		/// <param name="definitionId">The definition</param>
		/// <param name="settingId">The setting to compare teh sample moment with</param>
		/// <param name="locationId">The current location</param>
		/// <returns>A list of all samplemoments of the labrequestdefinition</returns>
		[OperationContract]
		[return: HiXClassId("ORDERLAB_PRIKRONDE")]
		ExchangeCollection GetLabRequestSampleCollectionMomentsByParameters(
			[HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId,
			[HiXClassId("CSZISLIB_CONSSET")] HiXObjectReference settingId,
			[HiXClassId("CSZISLIB_LOCCODE")] HiXObjectReference locationId,
			ServiceQueryOptions options);

		/// <summary>
		/// Get the locations which are linked to a lab request definition.
		/// </summary>
		/// <param name="definitionId">The definition</param>
		/// <param name="options">The query options to use when retrieving the locations</param>
		/// <returns>A list of the locations which are linked to the lab request definition.</returns>
		[OperationContract]
		[return: HiXClassId("CSZISLIB_LOCCODE")]
		ExchangeCollection GetLocationsForLabRequest([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options);
		#endregion ORDERLAB_AANVRDEF

		#region ORDERLAB_HERKOMST

		/// <summary>
		/// Retrieves all Origins where the CR_GEB_STREEFGR level is allowed.
		/// </summary>
		/// <returns>All Origins where the CR_GEB_STREEFGR level is allowed</returns>
		[AsApplicationForAuthenticatedUser]
		[AsAuthenticatedUser]
		[OperationContract]
		[return: HiXClassId("ORDERLAB_HERKOMST")]
		ExchangeCollection GetOrigins(ServiceQueryOptions options);

		#endregion ORDERLAB_HERKOMST

		#region ORDERLAB_MATERIAAL

		/// <summary>
		/// Retrieves all Originmaterial.
		/// </summary>
		/// <returns>All materials</returns>
		[AsApplicationForAuthenticatedUser]
		[AsAuthenticatedUser]
		[OperationContract]
		[return: HiXClassId("ORDERLAB_MATERIAAL")]
		ExchangeCollection GetMaterials(ServiceQueryOptions options);

		/// <summary>
		/// Retrieves all materials which are linked to a certain lab request.
		/// </summary>
		/// <param name="definitionId">Lab request to check.</param>
		/// <returns>All materials which are linked to a labrequest</returns>
		[AsApplicationForAuthenticatedUser]
		[AsAuthenticatedUser]
		[OperationContract]
		[return: HiXClassId("ORDERLAB_MATERIAAL")]
		ExchangeCollection GetLabRequestMaterials(
			[HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId,
			ServiceQueryOptions options);

		#endregion ORDERLAB_MATERIAAL

		#region Labrequest to origin and vice versa

		/// <summary>
		/// Retrieves all origins which are linked to a certain lab request.
		/// </summary>
		/// <param name="definitionId">Lab request to check.</param>
		/// <returns>All origins which are linked to a labrequest</returns>
		[AsApplicationForAuthenticatedUser]
		[AsAuthenticatedUser]
		[OperationContract]
		[return: HiXClassId("ORDERLAB_HERKOMST")]
		ExchangeCollection GetLabRequestOrigins(
			[HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId,
			ServiceQueryOptions options);

		/// <summary>
		/// Retrieves all origins which have a relation to a material.
		/// </summary>
		/// <param name="materialId">Material to check.</param>
		/// <returns>Several origins which have a relation with a material</returns>
		[AsApplicationForAuthenticatedUser]
		[AsAuthenticatedUser]
		[OperationContract]
		[return: HiXClassId("ORDERLAB_HERKOMST")]
		ExchangeCollection GetLabRequestOriginsFromMaterial(
			[HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId,
			ServiceQueryOptions options);

		#endregion Labrequest to origin and vice versa

		#region ORDERLAB_HERKOMST (Single)

		/// <summary>
		/// Retrieves an Origin
		/// </summary>
		/// <param name="originId">The id of the origin</param>
		[AsApplicationForAuthenticatedUser]
		[AsAuthenticatedUser]
		[OperationContract]
		[return: HiXClassId("ORDERLAB_HERKOMST")]
		[ClientRegistryRegisterGetMethod]
		ExchangeObject GetOrigin([HiXClassId("ORDERLAB_HERKOMST")] HiXObjectReference originId, ServiceViewOptions options);

		#endregion ORDERLAB_HERKOMST (Single)

		#region ORDERLAB_MATERIAAL (single)

		/// <summary>
		/// Retrieves a material.
		/// </summary>
		/// <param name="materialId">Id of the material to retrieve</param>
		/// <returns>The material we need</returns>
		[AsApplicationForAuthenticatedUser]
		[AsAuthenticatedUser]
		[OperationContract]
		[return: HiXClassId("ORDERLAB_MATERIAAL")]
		[ClientRegistryRegisterGetMethod]
		ExchangeObject GetMaterial([HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId, ServiceViewOptions options);

		#endregion ORDERLAB_MATERIAAL (single)

		#region Settings

		/// <summary>
		/// Retrieves the correct ExaminationSequence setting by hisView.
		/// </summary>
		/// <param name="source">
		/// hisView.
		/// </param>
		/// <returns>
		/// The correct settings for this hisView.
		/// </returns>
		[AsApplicationForAuthenticatedUser]
		[AsAuthenticatedUser]
		[OperationContract]
		string GetExaminationSequenceSetting(string source);

		#endregion Settings

		#endregion Old methods
	}
}
