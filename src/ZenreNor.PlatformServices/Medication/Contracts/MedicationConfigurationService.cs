using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Medication.Contracts
{
    /// <summary>
    /// This is the SM1 Medication Configuration service contract.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IMedicationConfigurationService
    {
        #region GetPrescriptionTypes - NEW
        /// <summary>
        /// This operation retrieves a list of prescriptiontypes based on the query defined in the options.
        /// </summary>
        /// <param name="options">
        /// The options which define the query
        /// </param>
        /// <returns>
        /// A list of MEDICAT_VOORSCHRTP
        /// </returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ReadOnly)]
        [return: HiXClassId("MEDICAT_VOORSCHRTP")]
        ExchangeCollection GetPrescriptionTypes(ServiceQueryOptions options);
        #endregion

        #region GetPrescriptionType - NEW
        /// <summary>
        /// This operation retrieves an object of the type MEDICAT_VOORSCHRTP.
        /// </summary>
        /// <param name="prescriptionType">A reference to the MEDICAT_VOORSCHRTP instance to return</param>
        /// <param name="options">The options to be used in constructing the result</param>
        /// <returns>An instance of MEDICAT_VOORSCHRTP</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ReadOnly)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("MEDICAT_VOORSCHRTP")]
        ExchangeObject GetPrescriptionType([HiXClassId("MEDICAT_VOORSCHRTP")] HiXObjectReference prescriptionType, ServiceViewOptions options);
        #endregion

        #region GetRegistrationTypes - NEW
        /// <summary>
        /// This operation retrieves a list of registrationtypes based on the query defined in the options.
        /// </summary>
        /// <param name="options">
        /// The options which define the query
        /// </param>
        /// <returns>
        /// A list of MEDICAT_REGTYPE
        /// </returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ReadOnly)]
        [return: HiXClassId("MEDICAT_REGTYPE")]
        ExchangeCollection GetRegistrationTypes(ServiceQueryOptions options);

        #endregion

        #region GetRegistrationType - NEW
        /// <summary>
        /// This operation retrieves an object of the type MEDICAT_REGTYPE.
        /// </summary>
        /// <param name="registrationType">A reference to the MEDICAT_REGTYPE instance to return</param>
        /// <param name="options">The options to be used in constructing the result</param>
        /// <returns>An instance of MEDICAT_REGTYPE</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ReadOnly)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("MEDICAT_REGTYPE")]
        ExchangeObject GetRegistrationType([HiXClassId("MEDICAT_REGTYPE")] HiXObjectReference registrationType, ServiceViewOptions options);

        #endregion

        #region GetRegistrationTypes2 - NEW
        /// <summary>
        /// This operation retrieves a list of registrationtypes based on the query defined in the options.
        /// </summary>
        /// <param name="options">
        /// The options which define the query
        /// </param>
        /// <returns>
        /// A list of MEDICAT_REGTYPE
        /// </returns> 
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ReadOnly)]
        [Obsolete]
        [return: HiXClassId("MEDICAT_REGTYPE")]
        ExchangeCollection GetRegistrationTypes2(ServiceQueryOptions options);

        #endregion

        #region GetStandardStopMotivations - NEW
        /// <summary>
        /// This operation retrieves a list of standardstopmotivations with text filter based on the query defined in the options.
        /// </summary>
        /// <param name="options">
        /// The options which define the query
        /// </param>
        /// <returns>
        /// A list of MEDICAT_STMOTIV
        /// </returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ReadOnly)]
        [return: HiXClassId("MEDICAT_STMOTIV")]
        ExchangeCollection GetStandardStopMotivations(string text, ServiceQueryOptions options);
        #endregion
    }

    /// <summary>
    /// This is the SM1 Medication Configuration service contract with task based methods.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IMedicationConfigurationService")]
    public interface IMedicationConfigurationServiceAsync
    {
        #region GetPrescriptionTypesAsync - NEW
        /// <summary>
        /// This operation retrieves a list of prescriptiontypes based on the query defined in the options.
        /// </summary>
        /// <param name="options">
        /// The options which define the query
        /// </param>
        /// <returns>
        /// A list of MEDICAT_VOORSCHRTP
        /// </returns>
        [OperationContract(Name = "GetPrescriptionTypes")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ReadOnly)]
        [return: HiXClassId("MEDICAT_VOORSCHRTP")]
        Task<ExchangeCollection> GetPrescriptionTypesAsync(ServiceQueryOptions options);
        #endregion

        #region GetPrescriptionTypeAsync - NEW
        /// <summary>
        /// This operation retrieves an object of the type MEDICAT_VOORSCHRTP.
        /// </summary>
        /// <param name="prescriptionType">A reference to the MEDICAT_VOORSCHRTP instance to return</param>
        /// <param name="options">The options to be used in constructing the result</param>
        /// <returns>An instance of MEDICAT_VOORSCHRTP</returns>
        [OperationContract(Name = "GetPrescriptionType")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ReadOnly)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("MEDICAT_VOORSCHRTP")]
        Task<ExchangeObject> GetPrescriptionTypeAsync([HiXClassId("MEDICAT_VOORSCHRTP")] HiXObjectReference prescriptionType, ServiceViewOptions options);
        #endregion

        #region GetRegistrationTypesAsync - NEW
        /// <summary>
        /// This operation retrieves a list of registrationtypes based on the query defined in the options.
        /// </summary>
        /// <param name="options">
        /// The options which define the query
        /// </param>
        /// <returns>
        /// A list of MEDICAT_REGTYPE
        /// </returns>
        [OperationContract(Name = "GetRegistrationTypes")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ReadOnly)]
        [return: HiXClassId("MEDICAT_REGTYPE")]
        Task<ExchangeCollection> GetRegistrationTypesAsync(ServiceQueryOptions options);

        #endregion

        #region GetRegistrationTypeAsync - NEW
        /// <summary>
        /// This operation retrieves an object of the type MEDICAT_REGTYPE.
        /// </summary>
        /// <param name="registrationType">A reference to the MEDICAT_REGTYPE instance to return</param>
        /// <param name="options">The options to be used in constructing the result</param>
        /// <returns>An instance of MEDICAT_REGTYPE</returns>
        [OperationContract(Name = "GetRegistrationType")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ReadOnly)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("MEDICAT_REGTYPE")]
        Task<ExchangeObject> GetRegistrationTypeAsync([HiXClassId("MEDICAT_REGTYPE")] HiXObjectReference registrationType, ServiceViewOptions options);

        #endregion

        #region GetRegistrationTypes2Async - NEW
        /// <summary>
        /// This operation retrieves a list of registrationtypes based on the query defined in the options.
        /// </summary>
        /// <param name="options">
        /// The options which define the query
        /// </param>
        /// <returns>
        /// A list of MEDICAT_REGTYPE
        /// </returns>
        [OperationContract(Name = "GetRegistrationTypes2")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ReadOnly)]
        [Obsolete]
        [return: HiXClassId("MEDICAT_REGTYPE")]
        Task<ExchangeCollection> GetRegistrationTypes2Async(ServiceQueryOptions options);

        #endregion

        #region GetStandardStopMotivationsAsync - NEW
        /// <summary>
        /// This operation retrieves a list of standardstopmotivations with text filter based on the query defined in the options.
        /// </summary>
        /// <param name="options">
        /// The options which define the query
        /// </param>
        /// <returns>
        /// A list of MEDICAT_STMOTIV
        /// </returns>
        [OperationContract(Name = "GetStandardStopMotivations")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ReadOnly)]
        [return: HiXClassId("MEDICAT_STMOTIV")]
        Task<ExchangeCollection> GetStandardStopMotivationsAsync(string text, ServiceQueryOptions options);
        #endregion
    }
}
