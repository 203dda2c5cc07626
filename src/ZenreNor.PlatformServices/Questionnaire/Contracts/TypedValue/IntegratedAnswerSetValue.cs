/*
 * Answer pointing at another stored answer set. It carries that set's result model, id and
 * description, and keeps TypedValueBase's Equals and GetHashCode unchanged.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public class IntegratedAnswerSetValue : TypedValueBase
    {
        [DataMember]
        public QuestionnaireResultModel IntegratedQuestionnaireResultModel { get; set; }

        [DataMember]
        [HiXClassId("VRLIJST_LSTOPSLG")]
        public HiXObjectReference IntegratedAnswerSetId { get; set; }

        [DataMember]
        public string IntegratedAnswerSetDescription { get; set; }
    }
}
