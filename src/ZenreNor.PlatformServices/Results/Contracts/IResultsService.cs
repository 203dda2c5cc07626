/*
 * Declares the service contract for fetching patient result records of eleven kinds (pathology,
 * bacteriology, nuclear and the numbered kinds 4 to 11) and for filing a sharing request against
 * one of them. Each kind has a pair of operations: a query that returns an ExchangeCollection
 * shaped by ServiceQueryOptions, and a single fetch that takes a HiXObjectReference plus
 * ServiceViewOptions and returns one ExchangeObject. The same HiXClassId string appears on both
 * members of a pair, so a reference taken from a query's items matches the parameter of that
 * kind's single fetch. Every operation carries HiXPatientRequired.
 */
namespace ZenreNor.PlatformServices.Results.Contracts;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

/// <summary>
/// The Namespace value qualifies the contract's names as clients see them, so changing it changes
/// the contract's identity for every existing client.
/// </summary>
[ServiceContract(
    Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract"
)]
public interface IResultsService
{
    /// <summary>
    /// Query operations: the HiXClassId on the return value names the class of the items in the
    /// returned collection, and it has to agree with the class id used by the single fetch for the
    /// same kind.
    /// </summary>
    [OperationContract]
    [HiXPatientRequired]
    [return: HiXClassId("PATHO_PA_OND")]
    ExchangeCollection GetPathologyResults(ServiceQueryOptions options);

    [OperationContract]
    [HiXPatientRequired]
    [return: HiXClassId("BACLAB_PA_OND")]
    ExchangeCollection GetBacteriologyResults(ServiceQueryOptions options);

    [OperationContract]
    [HiXPatientRequired]
    [return: HiXClassId("NUCLEAR_PA_OND")]
    ExchangeCollection GetNuclearResults(ServiceQueryOptions options);

    /// <summary>
    /// In the numbered kinds the number in the method name matches the number in the class id, for
    /// example GetResults7 returns UITSLAG7_PA_OND items; the sequence runs from 4 to 11 with no
    /// gaps.
    /// </summary>
    [OperationContract]
    [HiXPatientRequired]
    [return: HiXClassId("UITSLAG4_PA_OND")]
    ExchangeCollection GetResults4(ServiceQueryOptions options);

    [OperationContract]
    [HiXPatientRequired]
    [return: HiXClassId("UITSLAG5_PA_OND")]
    ExchangeCollection GetResults5(ServiceQueryOptions options);

    [OperationContract]
    [HiXPatientRequired]
    [return: HiXClassId("UITSLAG6_PA_OND")]
    ExchangeCollection GetResults6(ServiceQueryOptions options);

    [OperationContract]
    [HiXPatientRequired]
    [return: HiXClassId("UITSLAG7_PA_OND")]
    ExchangeCollection GetResults7(ServiceQueryOptions options);

    [OperationContract]
    [HiXPatientRequired]
    [return: HiXClassId("UITSLAG8_PA_OND")]
    ExchangeCollection GetResults8(ServiceQueryOptions options);

    [OperationContract]
    [HiXPatientRequired]
    [return: HiXClassId("UITSLAG9_PA_OND")]
    ExchangeCollection GetResults9(ServiceQueryOptions options);

    [OperationContract]
    [HiXPatientRequired]
    [return: HiXClassId("UITSLAG10_PA_OND")]
    ExchangeCollection GetResults10(ServiceQueryOptions options);

    [OperationContract]
    [HiXPatientRequired]
    [return: HiXClassId("UITSLAG11_PA_OND")]
    ExchangeCollection GetResults11(ServiceQueryOptions options);

    /// <summary>
    /// Single fetch operations: the resultId parameter and the return value carry the same class
    /// id. These are the only operations marked ClientRegistryRegisterGetMethod; the query
    /// operations and AddRequestForSharingInformation lack it.
    /// </summary>
    [OperationContract, HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId("PATHO_PA_OND")]
    ExchangeObject GetPathologyResult([HiXClassId("PATHO_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options);

    [OperationContract, HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId("BACLAB_PA_OND")]
    ExchangeObject GetBacteriologyResult([HiXClassId("BACLAB_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options);

    [OperationContract, HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId("NUCLEAR_PA_OND")]
    ExchangeObject GetNuclearResult([HiXClassId("NUCLEAR_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options);

    /// <summary>
    /// Adding a numbered kind means adding both a query and a single fetch with matching class ids,
    /// plus an entry in the class id list on AddRequestForSharingInformation's accessionId.
    /// </summary>
    [OperationContract, HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId("UITSLAG4_PA_OND")]
    ExchangeObject GetResults4Result([HiXClassId("UITSLAG4_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options);

    [OperationContract, HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId("UITSLAG5_PA_OND")]
    ExchangeObject GetResults5Result([HiXClassId("UITSLAG5_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options);

    [OperationContract, HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId("UITSLAG6_PA_OND")]
    ExchangeObject GetResults6Result([HiXClassId("UITSLAG6_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options);

    [OperationContract, HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId("UITSLAG7_PA_OND")]
    ExchangeObject GetResults7Result([HiXClassId("UITSLAG7_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options);

    [OperationContract, HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId("UITSLAG8_PA_OND")]
    ExchangeObject GetResults8Result([HiXClassId("UITSLAG8_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options);

    [OperationContract, HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId("UITSLAG9_PA_OND")]
    ExchangeObject GetResults9Result([HiXClassId("UITSLAG9_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options);

    [OperationContract, HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId("UITSLAG10_PA_OND")]
    ExchangeObject GetResults10Result([HiXClassId("UITSLAG10_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options);

    [OperationContract, HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId("UITSLAG11_PA_OND")]
    ExchangeObject GetResults11Result([HiXClassId("UITSLAG11_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options);

    /// <summary>
    /// accessionId accepts a reference of any of the eleven result classes listed below, and the
    /// call returns a MULTIMED_REQSTUDIES object rather than an object of the result's own class.
    /// The trailing comma after the last attribute in the list is valid C#.
    /// </summary>
    [OperationContract, HiXPatientRequired]
    [return: HiXClassId("MULTIMED_REQSTUDIES")]
    ExchangeObject AddRequestForSharingInformation(
        [
            HiXClassId("PATHO_PA_OND"),
            HiXClassId("BACLAB_PA_OND"),
            HiXClassId("NUCLEAR_PA_OND"),
            HiXClassId("UITSLAG4_PA_OND"),
            HiXClassId("UITSLAG5_PA_OND"),
            HiXClassId("UITSLAG6_PA_OND"),
            HiXClassId("UITSLAG7_PA_OND"),
            HiXClassId("UITSLAG8_PA_OND"),
            HiXClassId("UITSLAG9_PA_OND"),
            HiXClassId("UITSLAG10_PA_OND"),
            HiXClassId("UITSLAG11_PA_OND"),
        ] HiXObjectReference accessionId,
        ServiceViewOptions options);
}
