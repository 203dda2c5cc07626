using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Results.Contracts
{
    /// <summary>
    ///     Service that is responsible for providing results to the client.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = "IResultsService")]
    public interface IResultsServiceAsync
    {
        #region Query methods

        /// <summary>
        ///     Get the pathology results for a patient.
        /// </summary>
        /// <param name="options">The options to query with</param>
        /// <returns>An exchange collection containing pathology results</returns>
        [OperationContract(Name = "GetPathologyResults")]
        [HiXPatientRequired]
        [return: HiXClassId(ResultsContractConstants.Pathology.ClassId)]
        Task<ExchangeCollection> GetPathologyResultsAsync(ServiceQueryOptions options);

        /// <summary>
        ///     Get the bacteriology results for a patient.
        /// </summary>
        /// <param name="options">The options to query with</param>
        /// <returns>An exchange collection containing bacteriology results</returns>
        [OperationContract(Name = "GetBacteriologyResults")]
        [HiXPatientRequired]
        [return: HiXClassId(ResultsContractConstants.Bacteriology.ClassId)]
        Task<ExchangeCollection> GetBacteriologyResultsAsync(ServiceQueryOptions options);

        /// <summary>
        ///     Get the nuclear results for a patient
        /// </summary>
        /// <param name="options">The options to query with</param>
        /// <returns>An exchange collection containing nuclear results</returns>
        [OperationContract(Name = "GetNuclearResults")]
        [HiXPatientRequired]
        [return: HiXClassId(ResultsContractConstants.Nuclear.ClassId)]
        Task<ExchangeCollection> GetNuclearResultsAsync(ServiceQueryOptions options);

        /// <summary>
        ///     Get the results 4 for a patient.
        /// </summary>
        /// <param name="options">The options to query with</param>
        /// <returns>An exchange collection containing results 4</returns>
        [OperationContract(Name = "GetResults4")]
        [HiXPatientRequired]
        [return: HiXClassId(ResultsContractConstants.Result4.ClassId)]
        Task<ExchangeCollection> GetResults4Async(ServiceQueryOptions options);

        /// <summary>
        ///     Get the results 5 for a patient.
        /// </summary>
        /// <param name="options">The options to query with</param>
        /// <returns>An exchange collection containing results 5</returns>
        [OperationContract(Name = "GetResults5")]
        [HiXPatientRequired]
        [return: HiXClassId(ResultsContractConstants.Result5.ClassId)]
        Task<ExchangeCollection> GetResults5Async(ServiceQueryOptions options);

        /// <summary>
        ///     Get the results 6 for a patient.
        /// </summary>
        /// <param name="options">The options to query with</param>
        /// <returns>An exchange collection containing results 6</returns>
        [OperationContract(Name = "GetResults6")]
        [HiXPatientRequired]
        [return: HiXClassId(ResultsContractConstants.Result6.ClassId)]
        Task<ExchangeCollection> GetResults6Async(ServiceQueryOptions options);

        /// <summary>
        ///     Get the results 7 for a patient.
        /// </summary>
        /// <param name="options">The options to query with</param>
        /// <returns>An exchange collection containing results 7</returns>
        [OperationContract(Name = "GetResults7")]
        [HiXPatientRequired]
        [return: HiXClassId(ResultsContractConstants.Result7.ClassId)]
        Task<ExchangeCollection> GetResults7Async(ServiceQueryOptions options);

        /// <summary>
        ///     Get the results 8 for a patient.
        /// </summary>
        /// <param name="options">The options to query with</param>
        /// <returns>An exchange collection containing results 8</returns>
        [OperationContract(Name = "GetResults8")]
        [HiXPatientRequired]
        [return: HiXClassId(ResultsContractConstants.Result8.ClassId)]
        Task<ExchangeCollection> GetResults8Async(ServiceQueryOptions options);

        /// <summary>
        ///     Get the results 9 for a patient.
        /// </summary>
        /// <param name="options">The options to query with</param>
        /// <returns>An exchange collection containing results 9</returns>
        [OperationContract(Name = "GetResults9")]
        [HiXPatientRequired]
        [return: HiXClassId(ResultsContractConstants.Result9.ClassId)]
        Task<ExchangeCollection> GetResults9Async(ServiceQueryOptions options);

        /// <summary>
        ///     Get the results 10 for a patient
        /// </summary>
        /// <param name="options">The options to query with</param>
        /// <returns>An exchange collection containing results 10</returns>
        [OperationContract(Name = "GetResults10")]
        [HiXPatientRequired]
        [return: HiXClassId(ResultsContractConstants.Result10.ClassId)]
        Task<ExchangeCollection> GetResults10Async(ServiceQueryOptions options);

        /// <summary>
        ///     Get the results 11 for a patient.
        /// </summary>
        /// <param name="options">The options to query with</param>
        /// <returns>An exchange collection containing results 11</returns>
        [OperationContract(Name = "GetResults11")]
        [HiXPatientRequired]
        [return: HiXClassId(ResultsContractConstants.Result11.ClassId)]
        Task<ExchangeCollection> GetResults11Async(ServiceQueryOptions options);

        #endregion

        #region View methods

        /// <summary>
        ///     Gets the pathology result for viewing
        /// </summary>
        /// <param name="resultId">The identifier of the result object</param>
        /// <param name="options">The options for the view</param>
        /// <returns>A patho result</returns>
        [OperationContract(Name = "GetPathologyResult")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ResultsContractConstants.Pathology.ClassId)]
        Task<ExchangeObject> GetPathologyResultAsync([HiXClassId(ResultsContractConstants.Pathology.ClassId)] HiXObjectReference resultId,
            ServiceViewOptions options);

        /// <summary>
        ///     Gets the bacteriology result for viewing
        /// </summary>
        /// <param name="resultId">The identifier of the result object</param>
        /// <param name="options">The options for the view</param>
        /// <returns>A lab bacteriology result</returns>
        [OperationContract(Name = "GetBacteriologyResult")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ResultsContractConstants.Bacteriology.ClassId)]
        Task<ExchangeObject> GetBacteriologyResultAsync(
            [HiXClassId(ResultsContractConstants.Bacteriology.ClassId)] HiXObjectReference resultId, ServiceViewOptions options);

        /// <summary>
        ///     Gets the nuclear result for viewing
        /// </summary>
        /// <param name="resultId">The identifier of the result object</param>
        /// <param name="options">The options for the view</param>
        /// <returns>A nuclear result</returns>
        [OperationContract(Name = "GetNuclearResult")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ResultsContractConstants.Nuclear.ClassId)]
        Task<ExchangeObject> GetNuclearResultAsync([HiXClassId(ResultsContractConstants.Nuclear.ClassId)] HiXObjectReference resultId,
            ServiceViewOptions options);

        /// <summary>
        ///     Get the results 4 for a patient.
        /// </summary>
        /// <param name="resultId">The identifier of the result object</param>
        /// <param name="options">The options to query with</param>
        /// <returns>An result 4 object</returns>
        [OperationContract(Name = "GetResults4Result")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ResultsContractConstants.Result4.ClassId)]
        Task<ExchangeObject> GetResults4ResultAsync([HiXClassId(ResultsContractConstants.Result4.ClassId)] HiXObjectReference resultId,
            ServiceViewOptions options);

        /// <summary>
        ///     Get the results 5 for a patient.
        /// </summary>
        /// <param name="resultId">The identifier of the result object</param>
        /// <param name="options">The options to query with</param>
        /// <returns>An result 5 object</returns>
        [OperationContract(Name = "GetResults5Result")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ResultsContractConstants.Result5.ClassId)]
        Task<ExchangeObject> GetResults5ResultAsync([HiXClassId(ResultsContractConstants.Result5.ClassId)] HiXObjectReference resultId,
            ServiceViewOptions options);

        /// <summary>
        ///     Get the results 6 for a patient.
        /// </summary>
        /// <param name="resultId">The identifier of the result object</param>
        /// <param name="options">The options to query with</param>
        /// <returns>An result 6 object</returns>
        [OperationContract(Name = "GetResults6Result")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ResultsContractConstants.Result6.ClassId)]
        Task<ExchangeObject> GetResults6ResultAsync([HiXClassId(ResultsContractConstants.Result6.ClassId)] HiXObjectReference resultId,
            ServiceViewOptions options);

        /// <summary>
        ///     Get the results 7 for a patient.
        /// </summary>
        /// <param name="resultId">The identifier of the result object</param>
        /// <param name="options">The options to query with</param>
        /// <returns>An result 7 object</returns>
        [OperationContract(Name = "GetResults7Result")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ResultsContractConstants.Result7.ClassId)]
        Task<ExchangeObject> GetResults7ResultAsync([HiXClassId(ResultsContractConstants.Result7.ClassId)] HiXObjectReference resultId,
            ServiceViewOptions options);

        /// <summary>
        ///     Get the results 8 for a patient.
        /// </summary>
        /// <param name="resultId">The identifier of the result object</param>
        /// <param name="options">The options to query with</param>
        /// <returns>An result 8 object</returns>
        [OperationContract(Name = "GetResults8Result")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ResultsContractConstants.Result8.ClassId)]
        Task<ExchangeObject> GetResults8ResultAsync([HiXClassId(ResultsContractConstants.Result8.ClassId)] HiXObjectReference resultId,
            ServiceViewOptions options);

        /// <summary>
        ///     Get the results 9 for a patient.
        /// </summary>
        /// <param name="resultId">The identifier of the result object</param>
        /// <param name="options">The options to query with</param>
        /// <returns>An result 9 object</returns>
        [OperationContract(Name = "GetResults9Result")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ResultsContractConstants.Result9.ClassId)]
        Task<ExchangeObject> GetResults9ResultAsync([HiXClassId(ResultsContractConstants.Result9.ClassId)] HiXObjectReference resultId,
            ServiceViewOptions options);

        /// <summary>
        ///     Get the results 10 for a patient
        /// </summary>
        /// <param name="resultId">The identifier of the result object</param>
        /// <param name="options">The options to query with</param>
        /// <returns>An result 10 object</returns>
        [OperationContract(Name = "GetResults10Result")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ResultsContractConstants.Result10.ClassId)]
        Task<ExchangeObject> GetResults10ResultAsync([HiXClassId(ResultsContractConstants.Result10.ClassId)] HiXObjectReference resultId,
            ServiceViewOptions options);

        /// <summary>
        ///     Get the results 11 for a patient.
        /// </summary>
        /// <param name="resultId">The identifier of the result object</param>
        /// <param name="options">The options to query with</param>
        /// <returns>An result 11 object</returns>
        [OperationContract(Name = "GetResults11Result")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(ResultsContractConstants.Result11.ClassId)]
        Task<ExchangeObject> GetResults11ResultAsync([HiXClassId(ResultsContractConstants.Result11.ClassId)] HiXObjectReference resultId,
            ServiceViewOptions options);

        #endregion

        #region Command methods

        /// <summary>
        ///     Sends the AccessionId of an ExchangeObject sent in one of the Query Methods (result or group of results)
        /// </summary>
        /// <param name="accessionId">The accessionId of a result set of some results</param>
        /// <param name="options">Options to Add with</param>
        /// <returns>A MULTIMED_REQSTUDIES-ExchangeObject containing status results of the creation of the MULTIMEDIA_STUDIE object</returns>
        [OperationContract(Name = "AddRequestForSharingInformation")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_REQSTUDIES")]
        Task<ExchangeObject> AddRequestForSharingInformationAsync(
            [HiXClassId(ResultsContractConstants.Pathology.ClassId)]
            [HiXClassId(ResultsContractConstants.Bacteriology.ClassId)]
            [HiXClassId(ResultsContractConstants.Nuclear.ClassId)]
            [HiXClassId(ResultsContractConstants.Result4.ClassId)]
            [HiXClassId(ResultsContractConstants.Result5.ClassId)]
            [HiXClassId(ResultsContractConstants.Result6.ClassId)]
            [HiXClassId(ResultsContractConstants.Result7.ClassId)]
            [HiXClassId(ResultsContractConstants.Result8.ClassId)]
            [HiXClassId(ResultsContractConstants.Result9.ClassId)]
            [HiXClassId(ResultsContractConstants.Result10.ClassId)]
            [HiXClassId(ResultsContractConstants.Result11.ClassId)]
            HiXObjectReference accessionId,
            ServiceViewOptions options);

        #endregion
    }
}
