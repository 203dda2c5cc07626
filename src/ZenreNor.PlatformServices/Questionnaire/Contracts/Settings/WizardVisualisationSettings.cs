/*
 * Serializable settings for the wizard view: a maximum question count, three on/off switches and a
 * TagsToHide list of object references; the class holds this data only and applies none of it.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Settings
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class WizardVisualisationSettings
    {
        [DataMember]
        public int MaxQuestionCount { get; set; }

        [DataMember]
        public bool SubListsOnNewStep { get; set; }

        [DataMember]
        public bool EnableWizardRules { get; set; }

        [DataMember]
        public bool PageOnTriggers { get; set; }

        [DataMember]
        public List<HiXObjectReference> TagsToHide { get; set; }
    }
}
