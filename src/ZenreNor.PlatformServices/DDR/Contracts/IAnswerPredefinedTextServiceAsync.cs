/*
 * Declares the task-returning form of the predefined-text service contract. The ServiceContract
 * Name and each OperationContract Name equal the synchronous interface and method names, so both
 * interfaces describe the same operations. A client can call either one with the same parameters
 * and class-id checks.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DDR.Contracts
{
    /// <summary>
    ///     Asynchronous service contract for handling the logic of AnswerPredefinedText.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.example/platformservices/servicecontract", Name = "IAnswerPredefinedTextService")]
    public interface IAnswerPredefinedTextServiceAsync
    {
        /// <summary>
        /// The Name drops the Async suffix so this maps to GetMyPredefinedTextsForQuestion, and its
        /// parameters and class-id attributes must stay identical to it.
        /// </summary>
        [OperationContract(Name = "GetMyPredefinedTextsForQuestion")]
        [return: HiXClassId(ClassIds.PredefinedTextExecutorClassId)]
        Task<ExchangeCollection> GetMyPredefinedTextsForQuestionAsync(
            [HiXClassId(ClassId = ClassIds.QuestionnaireObjectLink)] HiXObjectReference questionnaireObjectLink,
            [HiXClassId(ClassId = "VRLIJST_VRAGEN")] HiXObjectReference question, bool plainText, bool simpleInputField, bool simpleOptionList,
            bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options);

        /// <summary>
        /// Maps to ExecutePredefinedTextForQuestion in the same way, and unlike the listing call it
        /// takes no ServiceQueryOptions.
        /// </summary>
        [OperationContract(Name = "ExecutePredefinedTextForQuestion")]
        Task<string> ExecutePredefinedTextForQuestionAsync(
            [HiXClassId(ClassId = ClassIds.QuestionnaireObjectLink)] HiXObjectReference questionnaireObjectLink,
            [HiXClassId(ClassId = "VRLIJST_VRAGEN")] HiXObjectReference question, [HiXClassId(ClassIds.PredefinedTextClassId)] HiXObjectReference predefinedText,
            [HiXClassId(ClassIds.PredefinedTextDictionaryLinkClassId)] HiXObjectReference dictionaryLink);
    }
}
