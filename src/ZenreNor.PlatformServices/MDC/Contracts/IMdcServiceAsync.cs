using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.MDC.Contracts;

/// <summary>
/// The contract is exposed as "IMdcService", and every operation under the Name given in its
/// OperationContract, without the Async suffix. Clients bind to these wire names, so renaming the
/// interface or a method is safe only while these Name values stay the same. Changing a Name value
/// breaks existing callers even if the C# method is unchanged.
/// </summary>
[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IMdcService")]
public interface IMdcServiceAsync
{
    /// <summary>
    /// Gets a collection of MdcRegistrations in a certain time range, filtered on the specified mdc types (optional) and locations (optional).
    /// This list consists of data for the patient the logged in user has currently selected.
    /// </summary>
    /// <param name="fromDate">the begin of the time range</param>
    /// <param name="toDate">the end of the time range</param>
    /// <param name="mdcDefinitionIds">optional: the collection of mdc types to filter on</param>
    /// <param name="locationIds">optional: the collection of locations to filter on</param>
    /// <param name="options">the <see cref="ServiceQueryOptions"/> used for pagination, etc.</param>
    /// <returns>
    ///  An <see cref="ClassIds.MdcRegistration"/> collection exchange.
    /// </returns>
    [HiXPatientRequired(HiXPatientRequiredType.User)]
    [OperationContract(Name = "GetMyMdcRegistrations")]
    [return: HiXClassId(MdcContractConstants.MdcRegistrationClassId)]
    Task<ExchangeCollection?> GetMyMdcRegistrationsAsync(
        DateTime fromDate,
        DateTime toDate,
        [HiXClassId(MdcContractConstants.MdcDefinitionClassId)] HiXCollectionReference? mdcDefinitionIds,
        [HiXClassId(MdcContractConstants.LocationClassId)] HiXCollectionReference? locationIds,
        ServiceQueryOptions options
    );
    
    /// <summary>
    /// Gets the filter data for MDC registrations.
    /// </summary>
    /// <param name="options">the <see cref="ServiceQueryOptions"/> used for pagination, etc.</param>
    /// <returns>An <see cref="MdcRegistrationsFilterData"/> exchange.</returns>
    [OperationContract(Name = "GetMdcRegistrationsFilterData")]
    [return: HiXClassId(MdcContractConstants.MdcRegistrationsFilterDataClassId)]
    Task<ExchangeObject?> GetMdcRegistrationsFilterDataAsync(ServiceQueryOptions options);
    
    /// <summary>
    /// Gets a collection of MDC registrations for the patient that the logged in user has currently selected that match one of the specified mdcTypeIds.
    /// </summary>
    /// <param name="mdcDefinitionIds">the collection of mdc types to filter on</param>
    /// <param name="options">the <see cref="ServiceQueryOptions"/> used for pagination, etc.</param>
    /// <returns> An <see cref="ClassIds.MdcRegistration"/> collection exchange.</returns>
    [HiXPatientRequired]
    [OperationContract(Name = "GetPatientMdcRegistrations")]
    [return: HiXClassId(MdcContractConstants.MdcRegistrationClassId)]
    Task<ExchangeCollection?> GetPatientMdcRegistrationsAsync(
        [HiXClassId(MdcContractConstants.MdcDefinitionClassId)] HiXCollectionReference? mdcDefinitionIds,
        ServiceQueryOptions options);

    /// <summary>
    /// Gets the answer sets linked to the specified MdcRegistration.
    /// </summary>
    /// <param name="mdcRegistrationId">The <see cref="HiXObjectReference"/> containing the object identifier of the <see cref="MdcRegistration"/> to get the answer sets from.</param>
    /// <returns>An <see cref="AnswerSets"/> exchange.</returns>
    [HiXPatientRequired]
    [OperationContract(Name = "GetMdcRegistrationAnswerSets")]
    [return: HiXClassId(MdcContractConstants.MdcAnswerSetClassId)]
    Task<ExchangeCollection?> GetMdcRegistrationAnswerSetsAsync(
        [HiXClassId(MdcContractConstants.MdcRegistrationClassId)] HiXObjectReference? mdcRegistrationId,
        ServiceQueryOptions options
    );
    
    /// <summary>
    /// Reads one registration for the currently selected patient and returns it as a single
    /// exchange object rather than a collection. The reference must carry an MDC_REGISTRATION
    /// identifier, the same class used by the answer set and preparation operations. Unlike
    /// GetMyMdcRegistrations, which requires the patient with HiXPatientRequiredType.User, this
    /// uses the attribute's default form. Keep that difference in mind when copying attributes
    /// between operations.
    /// </summary>
    [HiXPatientRequired]
    [OperationContract(Name = "GetMdcRegistration")]
    [return: HiXClassId(MdcContractConstants.MdcRegistrationClassId)]
    Task<ExchangeObject?> GetMdcRegistrationAsync(
        [HiXClassId(MdcContractConstants.MdcRegistrationClassId)] HiXObjectReference? mdcRegistrationId,
        ServiceQueryOptions options
    );
    
    /// <summary>
    /// A service method that adds the provided answer sets to the given mdc registration.
    /// </summary>
    /// <param name="mdcRegistrationId">The <see cref="HiXObjectReference"/> containing the id of the <see cref="MdcRegistration"/> to add the answers to.</param>
    /// <param name="answerSetId">The <see cref="HiXObjectReference"/> containing the id of the <see cref="AnswerSet"/> to add to the mdc registration.</param>
    /// <returns>true if adding was successful, else false.</returns>
    [HiXPatientRequired]
    [OperationContract(Name = "AddMdcRegistrationPreparationAnswerSet")]
    Task<bool> AddMdcRegistrationPreparationAnswerSetAsync(
        [HiXClassId(MdcContractConstants.MdcRegistrationClassId)] HiXObjectReference? mdcRegistrationId,
        [HiXClassId(MdcContractConstants.AnswerSetClassId)] HiXObjectReference? answerSetId);
    
    /// <summary>
    /// A service method to validate if the form as specified by the given id is available to be filled-in at this Location (at this moment).
    /// </summary>
    /// <param name="mdcRegistrationId">The <see cref="HiXObjectReference"/> containing the id of the <see cref="MdcRegistration"/> to try to add preparation results to.</param>
    /// <returns>true if the preparation results can be added, else false.</returns>
    [HiXPatientRequired]
    [OperationContract(Name = "CanAddMdcAnswerSet")]
    Task<bool> CanAddMdcAnswerSetAsync(
        [HiXClassId(MdcContractConstants.MdcRegistrationClassId)] HiXObjectReference? mdcRegistrationId);
}
