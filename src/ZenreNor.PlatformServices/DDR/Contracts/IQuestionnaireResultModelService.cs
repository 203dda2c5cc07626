/*
 * Declares five operations, each of which builds a QuestionnaireResultModel from a different
 * starting reference: a questionnaire, a questionnaire object link, an existing answer set, an
 * integrated answer set found by object link plus ItemPath, or a historical answer set. All five
 * are marked HiXPatientOptional. Every linkedObjectId parameter skips class ID validation.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DDR.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IQuestionnaireResultModelService
    {
        /// <summary>
        /// Starts from a questionnaire of class VRLIJST_LIJSTDEF.
        /// </summary>
        [OperationContract]
        [HiXPatientOptional]
        QuestionnaireResultModel CreateQuestionnaireResultModelForQuestionnaire(
            [HiXClassId(ClassId = "VRLIJST_LIJSTDEF")] HiXObjectReference questionnaire,
            [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId);

        /// <summary>
        /// Starts from a link of class VRLIJST_OBJ_ASSO instead.
        /// </summary>
        [OperationContract]
        [HiXPatientOptional]
        QuestionnaireResultModel CreateQuestionnaireResultModelForQuestionnaireObjectLink(
            [HiXClassId(ClassId = "VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink,
            [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId);

        /// <summary>
        /// This is the only operation without a linked object; the answer set alone is passed.
        /// </summary>
        [OperationContract]
        [HiXPatientOptional]
        QuestionnaireResultModel CreateQuestionnaireResultModelForExistingAnswerSet(
            [HiXClassId(ClassId = "VRLIJST_LSTOPSLG")] HiXObjectReference answerSet);

        /// <summary>
        /// Uses the same object link and linked object as above, plus an ItemPath.
        /// </summary>
        [OperationContract]
        [HiXPatientOptional]
        QuestionnaireResultModel CreateQuestionnaireResultModelForIntegratedAnswerSet(
            [HiXClassId(ClassId = "VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink,
            [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId,
            ItemPath itemPath);

        /// <summary>
        /// Takes a VRLIJST_LSTOPSLG reference like the existing answer set call, but it also takes
        /// a linked object.
        /// </summary>
        [OperationContract]
        [HiXPatientOptional]
        QuestionnaireResultModel CreateQuestionnaireResultModelForHistoricalAnswerSet(
            [HiXClassId(ClassId = "VRLIJST_LSTOPSLG")] HiXObjectReference historicalAnswerSet,
            [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId);
    }
}
