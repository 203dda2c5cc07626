/*
 * Task-based counterpart of the goal report configuration contract, bound to the same contract
 * name and namespace, with each operation named after its synchronous method. Both operations
 * require at least ContextSecurity, take only view options and return one object tagged
 * VRLIJST_LIJSTDEF.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    /// Asynchrone variant van de service voor Zorgrapportage configuratie gegevens.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IGoalReportConfigurationService")]
    public interface IGoalReportConfigurationServiceAsync
    {
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ContextSecurity)]
        [OperationContract(Name = "GetGoalReportForPatientQuestionnaire")]
        [return: HiXClassId(ClassId = "VRLIJST_LIJSTDEF")]
        Task<ExchangeObject> GetGoalReportForPatientQuestionnaireAsync(ServiceViewOptions options);

        /// <summary>
        /// Differs from the previous operation only in its name, and the result shape is the same.
        /// </summary>
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ContextSecurity)]
        [OperationContract(Name = "GetGoalReportQuestionnaire")]
        [return: HiXClassId(ClassId = "VRLIJST_LIJSTDEF")]
        Task<ExchangeObject> GetGoalReportQuestionnaireAsync(ServiceViewOptions options);
    }
}
