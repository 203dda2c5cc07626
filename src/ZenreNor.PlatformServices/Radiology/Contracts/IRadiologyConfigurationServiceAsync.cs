using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Radiology.Contracts
{
	/// <summary>
	/// Service definition for managing radiology request configuration.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IRadiologyConfigurationService")]
	public interface IRadiologyConfigurationServiceAsync
	{
		/// <summary>
		/// Gets a collection of radiology request statusses.
		/// </summary>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// A collection containing the radiology request statusses.
		/// </returns>
		/// <exception cref="ServiceOperationException">An unknown error occurred.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetExaminationStatusses")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("RONTGEN_ONDZSTATUS")]
		Task<ExchangeCollection> GetExaminationStatussesAsync(ServiceQueryOptions options);

		/// <summary>
		/// Gets a collection of radiology status objects by their unique identifiers.
		/// </summary>
		/// <param name="statusses">The <see cref="HiXCollectionReference"/>containing the requested statusses.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// A collection containing the radiology request statusses that match the request.
		/// </returns>
		/// <exception cref="ServiceOperationException">An unknown error occurred.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetExaminationStatussesFor")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("RONTGEN_ONDZSTATUS")]
        Task<ExchangeCollection> GetExaminationStatussesForAsync([HiXClassId("RONTGEN_ONDZSTATUS")] HiXCollectionReference statusses, ServiceQueryOptions options);

		/// <summary>
		/// Gets a radiology status object by its unique identifier.
		/// </summary>
		/// <param name="statusCode">The <see cref="HiXObjectReference"/> containing the requested objects' identifier.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// The radiology status object that belongs to the request.
		/// </returns>
		/// <exception cref="ServiceOperationException">The object could not be found or has been removed.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetExaminationStatus")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("RONTGEN_ONDZSTATUS")]
        Task<ExchangeObject> GetExaminationStatusAsync([HiXClassId("RONTGEN_ONDZSTATUS")] HiXObjectReference statusCode, ServiceViewOptions options);

		/// <summary>
		/// Gets a radiology request definition object by its unique identifier.
		/// </summary>
		/// <param name="definitionId">The <see cref="HiXObjectReference"/> containing the requested objects' identifier.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// The radiology request definition object that belongs to the request.
		/// </returns>
		/// <exception cref="ServiceOperationException">The object could not be found or has been removed.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetRadiologyRequestDefinition")]
        [return: HiXClassId("RONTGEN_RONTAADF")]
        Task<ExchangeObject> GetRadiologyRequestDefinitionAsync([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference definitionId, ServiceViewOptions options);

		/// <summary>
		/// Gets a collection of function request locations.
		/// </summary>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// A collection containing the function request locations.
		/// </returns>
		/// <exception cref="ServiceOperationException">An unknown error occurred.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetFunctionRequestLocations")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("RONTGEN_RONTLOC")]
		Task<ExchangeCollection> GetFunctionRequestLocationsAsync(ServiceQueryOptions options);

		/// <summary>
		/// Gets a function request location object by its unique identifier.
		/// </summary>
		/// <param name="locationId">The <see cref="HiXObjectReference"/> containing the requested objects' identifier.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// The function request location object.
		/// </returns>
		/// <exception cref="ServiceOperationException">The object could not be found or has been removed.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetFunctionRequestLocation")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("RONTGEN_RONTLOC")]
        Task<ExchangeObject> GetFunctionRequestLocationAsync([HiXClassId("RONTGEN_RONTLOC")] HiXObjectReference locationId, ServiceViewOptions options);

		/// <summary>
		/// Gets a function request central location object by its unique identifier.
		/// </summary>
		/// <param name="locationId">The <see cref="HiXObjectReference"/> containing the requested objects' identifier.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// The function request central location object.
		/// </returns>
		/// <exception cref="ServiceOperationException">The object could not be found or has been removed.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetFunctionRequestCentralLocation")]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("CSZISLIB_LOCATION")]
        Task<ExchangeObject> GetFunctionRequestCentralLocationAsync([HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference locationId, ServiceViewOptions options);

		/// <summary>
		/// Gets a collection of function request locations by function request definition.
		/// </summary>
		/// <param name="definitionId">The <see cref="HiXObjectReference"/> containing the radiology request definition identifier.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// A collection containing the function request locations.
		/// </returns>
		/// <exception cref="ServiceOperationException">An unknown error occurred.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetLocationsByFunctionRequestDefinition")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("RONTGEN_RONTLOC")]
		Task<ExchangeCollection> GetLocationsByFunctionRequestDefinitionAsync([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference definitionId, ServiceQueryOptions options);

		/// <summary>
		/// Gets a collection of function request central locations by function request definition.
		/// </summary>
		/// <param name="definitionId">The <see cref="HiXObjectReference"/> containing the requested objects' identifier.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// A collection containing the function request central locations.
		/// </returns>
		/// <exception cref="ServiceOperationException">An unknown error occurred.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetCentralLocationsByFunctionRequestDefinition")]
        [return: HiXClassId("CSZISLIB_LOCATION")]
        Task<ExchangeCollection> GetCentralLocationsByFunctionRequestDefinitionAsync([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference definitionId, ServiceQueryOptions options);

		/// <summary>
		/// Gets a collection of function request mobilities.
		/// </summary>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// A collection containing the function request mobilities.
		/// </returns>
		/// <exception cref="ServiceOperationException">An unknown error occurred.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetFunctionRequestMobilities")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("ZISLIB_MOBILITEIT")]
		Task<ExchangeCollection> GetFunctionRequestMobilitiesAsync(ServiceQueryOptions options);

		/// <summary>
		/// Gets a function request mobility object by its unique identifier.
		/// </summary>
		/// <param name="mobilityId">The <see cref="HiXObjectReference"/> containing the requested objects' identifier.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// The function request mobility object.
		/// </returns>
		/// <exception cref="ServiceOperationException">The object could not be found or has been removed.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetFunctionRequestMobility")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("ZISLIB_MOBILITEIT")]
        Task<ExchangeObject> GetFunctionRequestMobilityAsync([HiXClassId("ZISLIB_MOBILITEIT")] HiXObjectReference mobilityId, ServiceViewOptions options);

		/// <summary>
		/// Gets a collection of function request clinical statusses.
		/// </summary>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// A collection containing the function request clinical statusses.
		/// </returns>
		/// <exception cref="ServiceOperationException">An unknown error occurred.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetFunctionRequestClinicalStatusses")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("CSZISLIB_KLINPOLI")]
		Task<ExchangeCollection> GetFunctionRequestClinicalStatussesAsync(ServiceQueryOptions options);

		/// <summary>
		/// Gets a collection of function request clinical statusses by function request definition.
		/// </summary>
		/// <param name="definitionId">The <see cref="HiXObjectReference"/> containing the radiology request definition identifier.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// A collection containing the function request clinical statusses.
		/// </returns>
		/// <exception cref="ServiceOperationException">An unknown error occurred.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetClinicalStatussesByFunctionRequestDefinition")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("CSZISLIB_KLINPOLI")]
		Task<ExchangeCollection> GetClinicalStatussesByFunctionRequestDefinitionAsync([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference definitionId, ServiceQueryOptions options);

		/// <summary>
		/// Gets a function request clinical status object by its unique identifier.
		/// </summary>
		/// <param name="clinicalStatusId">The <see cref="HiXObjectReference"/> containing the requested objects' identifier.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// The function request clinical status object.
		/// </returns>
		/// <exception cref="ServiceOperationException">The object could not be found or has been removed.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetFunctionRequestClinicalStatus")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("CSZISLIB_KLINPOLI")]
        Task<ExchangeObject> GetFunctionRequestClinicalStatusAsync([HiXClassId("CSZISLIB_KLINPOLI")] HiXObjectReference clinicalStatusId, ServiceViewOptions options);

		/// <summary>
		/// Gets a collection of function request classifications.
		/// </summary>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// A collection containing the function request classifications.
		/// </returns>
		/// <exception cref="ServiceOperationException">An unknown error occurred.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetFunctionRequestClassifications")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("RONTGEN_RONTCLAS")]
		Task<ExchangeCollection> GetFunctionRequestClassificationsAsync(ServiceQueryOptions options);

		/// <summary>
		/// Gets a collection of function request classifications by function request definition.
		/// </summary>
		/// <param name="definitionId">The <see cref="HiXObjectReference"/> containing the radiology request definition identifier.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// A collection containing the function request classifications.
		/// </returns>
		/// <exception cref="ServiceOperationException">An unknown error occurred.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetClassificationsByFunctionRequestDefinition")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("RONTGEN_RONTCLAS")]
		Task<ExchangeCollection> GetClassificationsByFunctionRequestDefinitionAsync([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference definitionId, ServiceQueryOptions options);

		/// <summary>
		/// Gets a function request classification object by its unique identifier.
		/// </summary>
		/// <param name="classificationId">The <see cref="HiXObjectReference"/> containing the requested objects' identifier.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// The function request classification object.
		/// </returns>
		/// <exception cref="ServiceOperationException">The object could not be found or has been removed.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetFunctionRequestClassification")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("RONTGEN_RONTCLAS")]
        Task<ExchangeObject> GetFunctionRequestClassificationAsync([HiXClassId("RONTGEN_RONTCLAS")] HiXObjectReference classificationId, ServiceViewOptions options);

		/// <summary>
		/// Gets a collection of function request departments.
		/// </summary>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// A collection containing the function request departments.
		/// </returns>
		/// <exception cref="ServiceOperationException">An unknown error occurred.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetFunctionDepartments")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("FUNCTIE_FUNCAFD")]
		Task<ExchangeCollection> GetFunctionDepartmentsAsync(ServiceQueryOptions options);

		/// <summary>
		/// Gets a function request department object by its unique identifier.
		/// </summary>
		/// <param name="departmentId">The <see cref="HiXObjectReference"/> containing the requested objects' identifier.</param>
		/// <param name="options">General options for the service call.</param>
		/// <returns>
		/// The function request department object.
		/// </returns>
		/// <exception cref="ServiceOperationException">The object could not be found or has been removed.</exception>
		/// <exception cref="ServiceResultCriticalErrorException">A critical application error occurred.</exception>
		/// <exception cref="ServiceResultSecurityException">The client does not have the right to retrieve the request twice.</exception>
        [OperationContract(Name = "GetFunctionDepartment")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("FUNCTIE_FUNCAFD")]
        Task<ExchangeObject> GetFunctionDepartmentAsync([HiXClassId("FUNCTIE_FUNCAFD")] HiXObjectReference departmentId, ServiceViewOptions options);
	}
}
