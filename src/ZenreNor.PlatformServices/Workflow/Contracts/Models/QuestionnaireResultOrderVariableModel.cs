/*
 * Order variable model that holds a questionnaire result in Data. UntypedData maps the base
 * class's object-typed member onto that one property, so the value has a single store.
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
    public sealed class QuestionnaireResultOrderVariableModel : OrderVariableModel
    {
        [DataMember]
        public QuestionnaireResultModel Data { get; set; }

        public override object UntypedData
        {
            get { return Data; }
            // A value of any other type fails this cast with InvalidCastException, and Data is
            // left unchanged.
            set { Data = (QuestionnaireResultModel)value; }
        }
    }
}
