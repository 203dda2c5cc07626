/*
 * Declares the synchronous predefined-text service contract. Two operations list executors, and
 * two run a predefined text and return plain text. Each pair comes once keyed by a class id and
 * field name, and once by a target object reference and field name. Every operation carries the
 * same patient-required marker.
 */
namespace ZenreNor.PlatformServices.PredefinedText.Contracts
{
    using global::ZenreNor.PlatformServices.Shared;
    using global::ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// This namespace, joined with the interface name and the operation name, forms the action URIs
    /// that both proxies spell out in full.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IPredefinedTextService
    {
        /// <summary>
        /// The five bool flags and the options travel in this exact order, and the result is tagged
        /// with the executor class id constant.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(PredefinedTextContractConstants.ExecutorClassId)]
        ExchangeCollection GetMyPredefinedTextExecutorsByClassIdAndFieldName(string classId, string fieldName, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options);

        /// <summary>
        /// Returns a string rather than a collection, and both object references are tagged with
        /// class ids from the constants class.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        string ExecutePlainTextPredefinedTextForClassIdAndFieldName([HiXClassId(PredefinedTextContractConstants.PredefinedTextClassId)] HiXObjectReference predefinedTextId,
            [HiXClassId(PredefinedTextContractConstants.PredefinedTextDictionaryLinkClassId)] HiXObjectReference dictionaryLinkId,
            string classId, string fieldName);

        /// <summary>
        /// Here targetObjectId carries DisableHiXClassIdValidation instead of a class id, unlike
        /// the other references in this contract.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId(PredefinedTextContractConstants.ExecutorClassId)]
        ExchangeCollection GetMyPredefinedTextExecutors([DisableHiXClassIdValidation] HiXObjectReference targetObjectId, string fieldName, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        string ExecutePlainTextPredefinedText(
            [HiXClassId(PredefinedTextContractConstants.PredefinedTextClassId)] HiXObjectReference predefinedTextId,
            [HiXClassId(PredefinedTextContractConstants.PredefinedTextDictionaryLinkClassId)] HiXObjectReference dictionaryLinkId,
            [DisableHiXClassIdValidation] HiXObjectReference targetObjectId, string fieldName);
    }
}
