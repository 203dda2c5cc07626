/*
 * Abstract root of the typed answer values. It holds a remark and lists the concrete subclasses as
 * known types, so data contract serialization can read and write them through members typed as
 * this base, such as an answer field.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    [KnownType(typeof(MemoValue))]
    [KnownType(typeof(LongValue))]
    [KnownType(typeof(UnstructuredTextValue))]
    [KnownType(typeof(DateTimeValue))]
    [KnownType(typeof(IntegerValue))]
    [KnownType(typeof(MeasurementValue))]
    [KnownType(typeof(LogicLookupValue))]
    [KnownType(typeof(DoubleValue))]
    [KnownType(typeof(ThreeStateValue))]
    [KnownType(typeof(SelectionImageValue))]
    [KnownType(typeof(OrderValue))]
    [KnownType(typeof(OrderFunctionalityValue))]
    [KnownType(typeof(IntegratedAnswerSetValue))]
    [KnownType(typeof(CodedDeterminationValue))]
    [KnownType(typeof(RiskResultValue))]
    public abstract class TypedValueBase
    {
        [DataMember]
        public string Remark { get; set; }

        public override bool Equals(object obj)
        {
            TypedValueBase other = obj as TypedValueBase;
            // Any non-null TypedValueBase passes here, even one of another subclass; subclasses
            // that override Equals add their own type and member checks before calling this.
            if (other == null) { return false; }

            return string.Equals(Remark, other.Remark);
        }

        public override int GetHashCode()
        {
            return Remark == null ? 0 : Remark.GetHashCode();
        }
    }
}
