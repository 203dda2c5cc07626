using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
    /// <summary>
    /// Describes an executed answer.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class ExecutedAnswerHolder
    {
        /// <summary>
        /// Contains the path to the triggered item.
        /// </summary>
        [DataMember]
        public ItemPath ItemPath { get; set; }

        /// <summary>
        /// Contains the answer associated with the triggered item.
        /// </summary>
        [DataMember]
        public TypedValueBase Answer { get; set; }

        /// <summary>
        /// Contains the wizard properties of this answer.
        /// </summary>
        [DataMember]
        [HiXClassId("VRLIJST_WIZPROP")]
        public ExchangeObject WizardProperties { get; set; }
    }
}
