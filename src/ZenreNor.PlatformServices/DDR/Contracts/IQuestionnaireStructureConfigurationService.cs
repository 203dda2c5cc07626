/*
 * Declares one operation that returns the QuestionnaireStructure for a questionnaire object link.
 */
using ZenreNor.PlatformServices.DDR.Contracts.Wizard;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DDR.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IQuestionnaireStructureConfigurationService
    {
        /// <summary>
        /// Unlike the other contracts, this one uses a minimum security level of Common instead of
        /// a patient attribute.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Common)]
        QuestionnaireStructure GetQuestionnaireStructure(
            [HiXClassId(ClassId = "VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink,
            ServiceQueryOptions options);
    }
}
