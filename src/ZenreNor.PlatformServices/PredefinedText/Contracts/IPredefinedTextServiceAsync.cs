/*
 * Declares the task-based twin of the predefined-text contract, with the same four operations and
 * parameters, each returning a Task. The contract Name and every OperationContract Name are set
 * explicitly. As a result the interface and its methods map to the same contract name and
 * operation names as the synchronous interface, and so to the same action URIs, even though their
 * own names carry an Async suffix.
 */
namespace ZenreNor.PlatformServices.PredefinedText.Contracts
{
    using global::ZenreNor.PlatformServices.Shared;
    using global::ZenreNor.PlatformServices.Shared.Protocol;
    using global::ZenreNor.PlatformServices.Shared.Utilities;

    /// <summary>
    /// Without this Name, the contract would take the interface name IPredefinedTextServiceAsync
    /// and would no longer match the synchronous contract.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IPredefinedTextService")]
    public interface IPredefinedTextServiceAsync
    {
        /// <summary>
        /// The Name drops the Async suffix, so this method keeps the action that ends in
        /// GetMyPredefinedTextExecutorsByClassIdAndFieldName rather than one ending in Async.
        /// </summary>
        [OperationContract(Name = "GetMyPredefinedTextExecutorsByClassIdAndFieldName")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(PredefinedTextContractConstants.ExecutorClassId)]
        System.Threading.Tasks.Task<ExchangeCollection> GetMyPredefinedTextExecutorsByClassIdAndFieldNameAsync(string classId, string fieldName, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options);

        /// <summary>
        /// The parameter attributes repeat those of the synchronous method one for one, since both
        /// declarations describe the same operation.
        /// </summary>
        [OperationContract(Name = "ExecutePlainTextPredefinedTextForClassIdAndFieldName")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        System.Threading.Tasks.Task<string> ExecutePlainTextPredefinedTextForClassIdAndFieldNameAsync([HiXClassId(PredefinedTextContractConstants.PredefinedTextClassId)] HiXObjectReference predefinedTextId,
            [HiXClassId(PredefinedTextContractConstants.PredefinedTextDictionaryLinkClassId)] HiXObjectReference dictionaryLinkId,
            string classId, string fieldName);

        /// <summary>
        /// Keyed by a target object reference instead of a class id, and that reference carries
        /// DisableHiXClassIdValidation rather than a class id.
        /// </summary>
        [OperationContract(Name = "GetMyPredefinedTextExecutors")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(PredefinedTextContractConstants.ExecutorClassId)]
        System.Threading.Tasks.Task<ExchangeCollection> GetMyPredefinedTextExecutorsAsync([DisableHiXClassIdValidation] HiXObjectReference targetObjectId, string fieldName, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options);

        /// <summary>
        /// Its three references and field name match the synchronous ExecutePlainTextPredefinedText
        /// in order and attributes.
        /// </summary>
        [OperationContract(Name = "ExecutePlainTextPredefinedText")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        System.Threading.Tasks.Task<string> ExecutePlainTextPredefinedTextAsync(
            [HiXClassId(PredefinedTextContractConstants.PredefinedTextClassId)] HiXObjectReference predefinedTextId,
            [HiXClassId(PredefinedTextContractConstants.PredefinedTextDictionaryLinkClassId)] HiXObjectReference dictionaryLinkId,
            [DisableHiXClassIdValidation] HiXObjectReference targetObjectId, string fieldName);
    }
}
