/*
 * Memberless intermediate-step subtype. The KnownType list on ExchangeableStep lets serializers
 * restore it.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class ExchangeableIntermediateStep : ExchangeableStep
    {
    }
}
