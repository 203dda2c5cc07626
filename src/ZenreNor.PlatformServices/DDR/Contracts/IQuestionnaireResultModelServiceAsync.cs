/*
 * Declares the task-based twin of IQuestionnaireResultModelService. Each of its five operations
 * returns a Task of QuestionnaireResultModel and keeps the synchronous parameters and attributes.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.DDR.Contracts
{
    /// <summary>
    /// Name gives this interface the contract name IQuestionnaireResultModelService, which is the
    /// synchronous interface's name.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IQuestionnaireResultModelService")]
    public interface IQuestionnaireResultModelServiceAsync
    {
        /// <summary>
        /// Each operation Name drops the Async suffix, so it matches its synchronous method.
        /// </summary>
        [OperationContract(Name = "CreateQuestionnaireResultModelForQuestionnaire")]
        [HiXPatientOptional]
        Task<QuestionnaireResultModel> CreateQuestionnaireResultModelForQuestionnaireAsync(
            [HiXClassId(ClassId = "VRLIJST_LIJSTDEF")] HiXObjectReference questionnaire,
            [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId);

        /// <summary>
        /// Keeps the VRLIJST_OBJ_ASSO class check on the link, while linkedObjectId stays
        /// unchecked.
        /// </summary>
        [OperationContract(Name = "CreateQuestionnaireResultModelForQuestionnaireObjectLink")]
        [HiXPatientOptional]
        Task<QuestionnaireResultModel> CreateQuestionnaireResultModelForQuestionnaireObjectLinkAsync(
            [HiXClassId(ClassId = "VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink,
            [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId);

        /// <summary>
        /// Takes only the answer set reference, with no linked object.
        /// </summary>
        [OperationContract(Name = "CreateQuestionnaireResultModelForExistingAnswerSet")]
        [HiXPatientOptional]
        Task<QuestionnaireResultModel> CreateQuestionnaireResultModelForExistingAnswerSetAsync(
            [HiXClassId(ClassId = "VRLIJST_LSTOPSLG")] HiXObjectReference answerSet);

        /// <summary>
        /// ItemPath is passed through unchanged from the synchronous signature and carries no class
        /// attribute.
        /// </summary>
        [OperationContract(Name = "CreateQuestionnaireResultModelForIntegratedAnswerSet")]
        [HiXPatientOptional]
        Task<QuestionnaireResultModel> CreateQuestionnaireResultModelForIntegratedAnswerSetAsync(
            [HiXClassId(ClassId = "VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink,
            [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId,
            ItemPath itemPath);

        /// <summary>
        /// Takes class VRLIJST_LSTOPSLG, the same as the existing answer set call, plus a linked
        /// object.
        /// </summary>
        [OperationContract(Name = "CreateQuestionnaireResultModelForHistoricalAnswerSet")]
        [HiXPatientOptional]
        Task<QuestionnaireResultModel> CreateQuestionnaireResultModelForHistoricalAnswerSetAsync(
            [HiXClassId(ClassId = "VRLIJST_LSTOPSLG")] HiXObjectReference historicalAnswerSet,
            [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId);
    }
}
