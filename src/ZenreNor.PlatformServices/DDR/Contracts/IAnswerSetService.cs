using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DDR.Contracts
{
    /// <summary>
    ///     Service contract for answersets.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.example/platformservices/servicecontract")]
    public interface IAnswerSetService
    {
        /// <summary>
        ///     Gets the answer sets.
        /// </summary>
        /// <param name="questionnaire">The questionnaire which answer sets are needed.</param>
        /// <param name="linkedObject">The linked object.</param>
        /// <param name="options">The options.</param>
        /// <returns>
        ///     An exchange collection of
        ///     <see cref="VRLIJST_LSTOPSLG" />. The exchangecollection is empty when no
        ///     answersets were found.
        /// </returns>
        [OperationContract]
        [HiXPatientOptional]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        ExchangeCollection GetAnswerSetsForLinkedObject([HiXClassId(ClassId = ClassIds.Questionnaire)] HiXObjectReference questionnaire,
            [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference linkedObject, ServiceQueryOptions options);

        /// <summary>
        ///     Gets the historical answer sets.
        /// </summary>
        /// <param name="questionnaire">The questionnaire to be filtered on</param>
        /// <param name="linkedObject">The linked object to be filtered on, if null, the info of a patient will be needed instead.</param>
        /// <param name="options">The options.</param>
        /// <returns>
        ///     An exchangecollection of
        ///     <see cref="VRLIJST_LSTOPSLG" />
        /// </returns>
        [OperationContract]
        [HiXPatientOptional]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        ExchangeCollection GetHistoricalAnswerSetsForLinkedObject([HiXClassId(ClassId = ClassIds.Questionnaire)] HiXObjectReference questionnaire,
            [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference linkedObject, ServiceQueryOptions options);

        /// <summary>
        ///     Retrieves the answer sets for the current logged in user.
        /// </summary>
        /// <returns>An exchange collection of visible answersets.</returns>
        [OperationContract]
        [return: HiXClassId(ClassIds.Questionnaire)]
        ExchangeCollection GetMyMobileQuestionnairesForAddingAnswerSet(ServiceQueryOptions options);
    }
}
