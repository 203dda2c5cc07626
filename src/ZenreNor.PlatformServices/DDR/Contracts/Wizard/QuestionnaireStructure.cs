/*
 * Carries a questionnaire's wizard step items, its name, and its questionnaire items as an
 * exchange collection marked with the questionnaire-item class id, all in one data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DDR.Contracts.Wizard
{
    [DataContract]
    public class QuestionnaireStructure
    {
        [DataMember]
        public List<ExchangeableStepItem> AllStepItems { get; set; }

        [DataMember]
        [HiXClassId(ClassIds.QuestionnaireItem)]
        public ExchangeCollection QuestionnaireItems { get; set; }

        [DataMember]
        public string QuestionnaireName { get; set; }
    }
}
