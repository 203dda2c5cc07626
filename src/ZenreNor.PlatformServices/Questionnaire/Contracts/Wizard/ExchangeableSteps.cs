/*
 * Serializable wrapper around a list of steps. Items can be null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public class ExchangeableSteps
    {
        [DataMember]
        public List<ExchangeableStep> Items { get; set; }
    }
}
