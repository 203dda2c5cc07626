/*
 * Declares the task-returning form of the answer set service. Two operations fetch answer sets for
 * a questionnaire and an optional linked object, one for current sets and one for historical sets.
 * A third operation lists questionnaires for adding an answer set.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DDR.Contracts
{
    /// <summary>
    /// Name sets the contract name to IAnswerSetService rather than this interface's own name.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IAnswerSetService")]
    public interface IAnswerSetServiceAsync
    {

        /// <summary>
        /// linkedObject may be null and has no class ID check. The questionnaire must carry class
        /// VRLIJST_LIJSTDEF.
        /// </summary>
        [OperationContract(Name = "GetAnswerSetsForLinkedObject")]
        [HiXPatientOptional]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        Task<ExchangeCollection> GetAnswerSetsForLinkedObjectAsync(
            [HiXClassId(ClassId = "VRLIJST_LIJSTDEF")]HiXObjectReference questionnaire,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]HiXObjectReference linkedObject,
            ServiceQueryOptions options);

        /// <summary>
        /// Same parameters and class IDs as the current lookup; only the operation name differs.
        /// </summary>
        [OperationContract(Name = "GetHistoricalAnswerSetsForLinkedObject")]
        [HiXPatientOptional]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        Task<ExchangeCollection> GetHistoricalAnswerSetsForLinkedObjectAsync(
            [HiXClassId(ClassId = "VRLIJST_LIJSTDEF")]HiXObjectReference questionnaire,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]HiXObjectReference linkedObject,
            ServiceQueryOptions options);

        /// <summary>
        /// Takes only query options and, unlike the two lookups, has no patient attribute.
        /// </summary>
        [OperationContract(Name = "GetMyMobileQuestionnairesForAddingAnswerSet")]
        [return: HiXClassId("VRLIJST_LIJSTDEF")]
        Task<ExchangeCollection> GetMyMobileQuestionnairesForAddingAnswerSetAsync(
            ServiceQueryOptions options);
    }
}
