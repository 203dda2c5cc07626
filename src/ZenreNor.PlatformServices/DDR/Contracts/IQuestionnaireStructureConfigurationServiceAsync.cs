/*
 * Declares the task-based twin of the questionnaire structure operation.
 */
using ZenreNor.PlatformServices.DDR.Contracts.Wizard;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.DDR.Contracts
{
    /// <summary>
    /// Name gives this interface the contract name IQuestionnaireStructureConfigurationService,
    /// matching the synchronous interface.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IQuestionnaireStructureConfigurationService")]
    public interface IQuestionnaireStructureConfigurationServiceAsync
    {
        /// <summary>
        /// The operation Name drops the Async suffix. The Common security level and
        /// VRLIJST_OBJ_ASSO class check match the synchronous form.
        /// </summary>
        [OperationContract(Name = "GetQuestionnaireStructure")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Common)]
        Task<QuestionnaireStructure> GetQuestionnaireStructureAsync(
            [HiXClassId(ClassId = "VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink,
            ServiceQueryOptions options);
    }
}
