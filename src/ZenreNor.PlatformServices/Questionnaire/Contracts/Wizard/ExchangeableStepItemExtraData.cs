/*
 * Abstract base for optional per-item data, with one subclass each for logic lookups,
 * functionality actions and object fields. Each subclass holds a single member.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard
{
    /// <summary>
    /// These three KnownType entries are what let serializers restore the subclasses through the
    /// abstract ExtraData member.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    [KnownType(typeof(LogicLookupExtraData))]
    [KnownType(typeof(FunctionalityExtraData))]
    [KnownType(typeof(ObjectFieldExtraData))]
    public abstract class ExchangeableStepItemExtraData
    {
        /// <summary>
        /// The constructor is protected, so only subclasses can be instantiated.
        /// </summary>
        protected ExchangeableStepItemExtraData() { }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class LogicLookupExtraData : ExchangeableStepItemExtraData
    {
        /// <summary>
        /// The report data for a lookup has class id validation switched off.
        /// </summary>
        [DisableHiXClassIdValidation]
        [DataMember]
        public ExchangeCollection ReportData { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class FunctionalityExtraData : ExchangeableStepItemExtraData
    {
        /// <summary>
        /// The action descriptor attached to a functionality item.
        /// </summary>
        [DataMember]
        public ActionDescriptor Action { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class ObjectFieldExtraData : ExchangeableStepItemExtraData
    {
        /// <summary>
        /// The exchange field type of an object-field item.
        /// </summary>
        [DataMember]
        public ExchangeFieldValueType FieldType { get; set; }
    }
}
