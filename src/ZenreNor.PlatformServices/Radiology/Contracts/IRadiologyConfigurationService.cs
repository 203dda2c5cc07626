#pragma warning disable 1591

namespace ZenreNor.PlatformServices.Radiology.Contracts
{
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract")]
    public interface IRadiologyConfigurationService
    {
        /// <summary>
        /// Retrieves a set of examination statusses.
        /// </summary>
        /// <param name="options">The query options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [return: HiXClassId("RONTGEN_ONDZSTATUS")]
        ExchangeCollection GetExaminationStatusses(ServiceQueryOptions options);

        /// <summary>
        /// Retrieves the given set of examination statusses.
        /// </summary>
        /// <param name="statusses">The examination status collection reference.</param>
        /// <param name="options">The query options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [return: HiXClassId("RONTGEN_ONDZSTATUS")]
        ExchangeCollection GetExaminationStatussesFor(
            [HiXClassId("RONTGEN_ONDZSTATUS")] HiXCollectionReference statusses,
            ServiceQueryOptions options);

        /// <summary>
        /// Retrieves an examination status.
        /// </summary>
        /// <param name="statusCode">The examination status object reference.</param>
        /// <param name="options">The view options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("RONTGEN_ONDZSTATUS")]
        ExchangeObject GetExaminationStatus([HiXClassId("RONTGEN_ONDZSTATUS")] HiXObjectReference statusCode, ServiceViewOptions options);

        /// <summary>
        /// Retrieves a radiology request definition.
        /// </summary>
        /// <param name="definitionId">The definition object reference.</param>
        /// <param name="options">The view options supported for this service call.</param>
        [OperationContract]
        [return: HiXClassId("RONTGEN_RONTAADF")]
        ExchangeObject GetRadiologyRequestDefinition([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference definitionId, ServiceViewOptions options);

        /// <summary>
        /// Retrieves a set of radiology request locations.
        /// </summary>
        /// <param name="options">The query options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [return: HiXClassId("RONTGEN_RONTLOC")]
        ExchangeCollection GetFunctionRequestLocations(ServiceQueryOptions options);

        /// <summary>
        /// Retrieves a radiology request location.
        /// </summary>
        /// <param name="locationId">The location object reference.</param>
        /// <param name="options">The view options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("RONTGEN_RONTLOC")]
        ExchangeObject GetFunctionRequestLocation([HiXClassId("RONTGEN_RONTLOC")] HiXObjectReference locationId, ServiceViewOptions options);

        /// <summary>
        /// Retrieves the central radiology request location.
        /// </summary>
        /// <param name="locationId">The location object reference.</param>
        /// <param name="options">The view options supported for this service call.</param>
        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("CSZISLIB_LOCATION")]
        ExchangeObject GetFunctionRequestCentralLocation([HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference locationId, ServiceViewOptions options);

        /// <summary>
        /// Retrieves a set of radiology request locations from a radiology request definition.
        /// </summary>
        /// <param name="definitionId">The definition object reference.</param>
        /// <param name="options">The query options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [return: HiXClassId("RONTGEN_RONTLOC")]
        ExchangeCollection GetLocationsByFunctionRequestDefinition([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference definitionId, ServiceQueryOptions options);

        /// <summary>
        /// Retrieves a set of central locations from a radiology request definition.
        /// </summary>
        /// <param name="definitionId">The definition object reference.</param>
        /// <param name="options">The query options supported for this service call.</param>
        [OperationContract]
        [return: HiXClassId("CSZISLIB_LOCATION")]
        ExchangeCollection GetCentralLocationsByFunctionRequestDefinition([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference definitionId, ServiceQueryOptions options);

        /// <summary>
        /// Retrieves a set of function request mobilities.
        /// </summary>
        /// <param name="options">The query options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [return: HiXClassId("ZISLIB_MOBILITEIT")]
        ExchangeCollection GetFunctionRequestMobilities(ServiceQueryOptions options);

        /// <summary>
        /// Retrieves a mobility object.
        /// </summary>
        /// <param name="mobilityId">The mobility object reference.</param>
        /// <param name="options">The view options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("ZISLIB_MOBILITEIT")]
        ExchangeObject GetFunctionRequestMobility([HiXClassId("ZISLIB_MOBILITEIT")] HiXObjectReference mobilityId, ServiceViewOptions options);

        /// <summary>
        /// Retrieves a set of Clinical Status codes.
        /// </summary>
        /// <param name="options">The query options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [return: HiXClassId("CSZISLIB_KLINPOLI")]
        ExchangeCollection GetFunctionRequestClinicalStatusses(ServiceQueryOptions options);

        /// <summary>
        /// Retrieves a set of Clinical Status codes from a radiology request definition.
        /// </summary>
        /// <param name="definitionId">The definition object reference.</param>
        /// <param name="options">The query options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [return: HiXClassId("CSZISLIB_KLINPOLI")]
        ExchangeCollection GetClinicalStatussesByFunctionRequestDefinition([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference definitionId, ServiceQueryOptions options);

        /// <summary>
        /// Retrieves a Clinical Status code.
        /// </summary>
        /// <param name="clinicalStatusId">The clinical status object reference.</param>
        /// <param name="options">The view options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("CSZISLIB_KLINPOLI")]
        ExchangeObject GetFunctionRequestClinicalStatus([HiXClassId("CSZISLIB_KLINPOLI")] HiXObjectReference clinicalStatusId, ServiceViewOptions options);

        /// <summary>
        /// Retrieves a set of Classification codes.
        /// </summary>
        /// <param name="options">The query options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [return: HiXClassId("RONTGEN_RONTCLAS")]
        ExchangeCollection GetFunctionRequestClassifications(ServiceQueryOptions options);

        /// <summary>
        /// Retrieves a set of Classification codes from a radiology request definition.
        /// </summary>
        /// <param name="definitionId">The definition object reference.</param>
        /// <param name="options">The query options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [return: HiXClassId("RONTGEN_RONTCLAS")]
        ExchangeCollection GetClassificationsByFunctionRequestDefinition([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference definitionId, ServiceQueryOptions options);

        /// <summary>
        /// Retrieves a Classification code.
        /// </summary>
        /// <param name="classificationId">The classification object reference.</param>
        /// <param name="options">The view options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("RONTGEN_RONTCLAS")]
        ExchangeObject GetFunctionRequestClassification([HiXClassId("RONTGEN_RONTCLAS")] HiXObjectReference classificationId, ServiceViewOptions options);

        /// <summary>
        /// Retrieves a set of function departments.
        /// </summary>
        /// <param name="options">The query options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [return: HiXClassId("FUNCTIE_FUNCAFD")]
        ExchangeCollection GetFunctionDepartments(ServiceQueryOptions options);

        /// <summary>
        /// Retrieves a Function department code.
        /// </summary>
        /// <param name="departmentId">The function departments object reference.</param>
        /// <param name="options">The view options supported for this service call.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Patient)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("FUNCTIE_FUNCAFD")]
        ExchangeObject GetFunctionDepartment([HiXClassId("FUNCTIE_FUNCAFD")] HiXObjectReference departmentId, ServiceViewOptions options);
    }
}
