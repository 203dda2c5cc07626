/*
 * Element result model whose only added member is a QuestionnaireResultModel in Data. It is
 * serialized as a data member, and this class defines no untyped accessor for it.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class QuestionnaireElementResultModel : ElementResultModel
    {
        [DataMember]
        public QuestionnaireResultModel Data { get; set; }
    }
}
