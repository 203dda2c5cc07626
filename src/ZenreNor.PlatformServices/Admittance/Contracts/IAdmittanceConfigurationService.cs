using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Admittance.Contracts
{
    /// <summary>
    /// The admittance configuration service is an interface for getting administrative
    /// configurations related to admittance.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IAdmittanceConfigurationService
    {
        /// <summary>
        /// Returns all available instances of departments.
        /// </summary>
        /// <param name="options">
        /// Query options that are specified for the department query. 
        /// </param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        [return: HiXClassId(AdmittanceContractConstants.Department.ClassId)]
        ExchangeCollection GetDepartments(ServiceQueryOptions options);

        /// <summary>
        /// Returns an object of department.
        /// </summary>
        /// <param name="departmentId"> The department to which to and from transfer is identified by its reference. </param>
        /// <param name="options">
        /// View options that are specified for the department object.
        /// </param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(AdmittanceContractConstants.Department.ClassId)]
        ExchangeObject GetDepartment([HiXClassId(AdmittanceContractConstants.Department.ClassId)] HiXObjectReference departmentId, ServiceViewOptions options);

        /// <summary>
        /// Returns all available instances of admittance types.
        /// </summary>
        /// <param name="options">
        /// Query options that are specified for the admittance type query. 
        /// </param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        [return: HiXClassId(AdmittanceContractConstants.AdmittanceType.ClassId)]
        ExchangeCollection GetAdmittanceTypes(ServiceQueryOptions options);

        /// <summary>
        /// Returns an object of admittance type.
        /// </summary>
        /// <param name="admittanceType"> The admittance type is identified by its reference. </param>
        /// <param name="options">
        /// View options that are specified for the admittance type object.
        /// </param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(AdmittanceContractConstants.AdmittanceType.ClassId)]
        ExchangeObject GetAdmittanceType([HiXClassId(AdmittanceContractConstants.AdmittanceType.ClassId)] HiXObjectReference admittanceType, ServiceViewOptions options);

        /// <summary>
        /// Returns all available instances of admittance status.
        /// </summary>
        /// <param name="options">
        /// Query options that are specified for the admittance status query. 
        /// </param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        [return: HiXClassId(AdmittanceContractConstants.AdmittanceStatus.ClassId)]
        ExchangeCollection GetAdmittanceStatuses(ServiceQueryOptions options);
    }

    /// <summary>
    /// The admittance configuration service async is an async-interface based on <see cref="IAdmittanceConfigurationService"/>.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IAdmittanceConfigurationService")]
    public interface IAdmittanceConfigurationServiceAsync
    {
        /// <summary>
        /// Returns all available instances of departments.
        /// </summary>
        /// <param name="options">
        /// Query options that are specified for the department query. 
        /// </param>
        [OperationContract(Name = "GetDepartments")]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        [return: HiXClassId(AdmittanceContractConstants.Department.ClassId)]
        Task<ExchangeCollection> GetDepartmentsAsync(ServiceQueryOptions options);

        /// <summary>
        /// Returns an object of department.
        /// </summary>
        /// <param name="departmentId"> The department to which to and from transfer is identified by its reference. </param>
        /// <param name="options">
        /// View options that are specified for the department object.
        /// </param>
        [OperationContract(Name = "GetDepartment")]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(AdmittanceContractConstants.Department.ClassId)]
        Task<ExchangeObject> GetDepartmentAsync([HiXClassId(AdmittanceContractConstants.Department.ClassId)] HiXObjectReference departmentId, ServiceViewOptions options);

        /// <summary>
        /// Returns all available instances of admittance types.
        /// </summary>
        /// <param name="options">
        /// Query options that are specified for the admittance type query. 
        /// </param>
        [OperationContract(Name = "GetAdmittanceTypes")]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        [return: HiXClassId(AdmittanceContractConstants.AdmittanceType.ClassId)]
        Task<ExchangeCollection> GetAdmittanceTypesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Returns an object of admittance type.
        /// </summary>
        /// <param name="admittanceType"> The admittance type is identified by its reference. </param>
        /// <param name="options">
        /// View options that are specified for the admittance type object.
        /// </param>
        [OperationContract(Name = "GetAdmittanceType")]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(AdmittanceContractConstants.AdmittanceType.ClassId)]
        Task<ExchangeObject> GetAdmittanceTypeAsync([HiXClassId(AdmittanceContractConstants.AdmittanceType.ClassId)] HiXObjectReference admittanceType, ServiceViewOptions options);

        /// <summary>
        /// Returns all available instances of admittance status.
        /// </summary>
        /// <param name="options">
        /// Query options that are specified for the admittance status query. 
        /// </param>
        [OperationContract(Name = "GetAdmittanceStatuses")]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        [return: HiXClassId(AdmittanceContractConstants.AdmittanceStatus.ClassId)]
        Task<ExchangeCollection> GetAdmittanceStatusesAsync(ServiceQueryOptions options);
    }
}
