using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DDR.Contracts
{
    /// <summary>
    ///     Service contract for handling the logic of AnswerPredefinedText.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.example/platformservices/servicecontract")]
    public interface IAnswerPredefinedTextService
    {
        /// <summary>
        ///     Gets all the PredefinedTexts that are allowed to be used within an <see cref="VRLIJST_OBJ_ASSO"/> <see cref="VRLIJST_VRAGEN"/> relation
        /// </summary>
        /// <param name="questionnaireObjectLink"><see cref="VRLIJST_OBJ_ASSO"/></param>
        /// <param name="question"><see cref="VRLIJST_VRAGEN"/></param>
        /// <param name="plainText">Whether the PredefinedText contains plain text.</param>
        /// <param name="simpleInputField">Whether the PredefinedText contains a simple input field.</param>
        /// <param name="simpleOptionList">Whether the PredefinedText contains a simple option list.</param>
        /// <param name="collectionInputFieldWithUI">Whether the PredefinedText contains a collection input field with user interface.</param>
        /// <param name="nestedPredefinedText">Whether the PredefinedText contains another PredefinedText.</param>
        /// <returns>An exchange collection containing the <see cref="PDTEXT_EXECUTOR"/> instances.</returns>
        [OperationContract]
        [return: HiXClassId(ClassIds.PredefinedTextExecutorClassId)]
        ExchangeCollection GetMyPredefinedTextsForQuestion(
            [HiXClassId(ClassId = ClassIds.QuestionnaireObjectLink)] HiXObjectReference questionnaireObjectLink,
            [HiXClassId(ClassId = "VRLIJST_VRAGEN")] HiXObjectReference question, bool plainText, bool simpleInputField, bool simpleOptionList,
            bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options);

        /// <summary>
        ///     Executes the specified <see cref="PDTEXT_PREDEFTEX"/> and resolves static data form the <see cref="PDTEXT_DICTIONARY"/>.
        /// </summary>
        /// <param name="questionnaireObjectLink"><see cref="VRLIJST_OBJ_ASSO"/></param>
        /// <param name="question"><see cref="VRLIJST_VRAGEN"/></param>
        /// <param name="predefinedText"><see cref="PDTEXT_PREDEFTEX"/></param>
        /// <param name="dictionaryLink"><see cref="PDTEXT_DICLINK"/></param>
        /// <returns>The result of the execution as a plain text.</returns>
        [OperationContract]
        string ExecutePredefinedTextForQuestion(
            [HiXClassId(ClassId = ClassIds.QuestionnaireObjectLink)] HiXObjectReference questionnaireObjectLink,
            [HiXClassId(ClassId = "VRLIJST_VRAGEN")] HiXObjectReference question, [HiXClassId(ClassIds.PredefinedTextClassId)] HiXObjectReference predefinedText,
            [HiXClassId(ClassIds.PredefinedTextDictionaryLinkClassId)] HiXObjectReference dictionaryLink);
    }
}
