/*
 * Holds a single typed field value in whichever of several typed slots its FieldType selects.
 * GetValue reads and SetValue writes the slot for the current FieldType, mapping date, time and
 * date-time to the DateTime slot, memo and string to the string slot, and amount and float to the
 * double slot. FieldType must therefore be set before calling SetValue, because the call writes
 * nothing when no case matches. Equality compares FieldType and then only the selected slot.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class ObjectFieldValue
    {
        [DataMember]
        public ExchangeFieldValueType? FieldType { get; set; }

        [DataMember]
        [HiXClassId("VRLIJST_OBJFIELDANSW")]
        public ExchangeObject ObjectFieldAnswer { get; set; }

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference ValueAsObjectId { get; set; }

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXCollectionReference ValueAsCollectionId { get; set; }

        [DataMember]
        public string ValueAsString { get; set; }

        [DataMember]
        public double ValueAsDouble { get; set; }

        [DataMember]
        public int ValueAsInteger { get; set; }

        [DataMember]
        public long ValueAsLong { get; set; }

        [DataMember]
        public bool ValueAsBoolean { get; set; }

        [DataMember]
        public DateTime ValueAsDateTime { get; set; }

        public override bool Equals(object obj)
        {
            ObjectFieldValue other = obj as ObjectFieldValue;
            if (other == null) { return false; }

            if (!Equals(FieldType, other.FieldType)) { return false; }

            // Only the slot chosen by FieldType takes part. Two Integer values with ValueAsInteger
            // 5 are equal even if their ValueAsString differs, and when FieldType is null on both,
            // GetValue returns null for each and they compare equal.
            if (!Equals(GetValue(), other.GetValue())) { return false; }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public object GetValue()
        {
            // A null FieldType, or a type without a case here, returns null.
            switch (FieldType)
            {
                case ExchangeFieldValueType.Date:
                case ExchangeFieldValueType.Time:
                case ExchangeFieldValueType.DateTime:
                    return ValueAsDateTime;
                case ExchangeFieldValueType.CollectionReference:
                    return ValueAsCollectionId;
                case ExchangeFieldValueType.ObjectReference:
                    return ValueAsObjectId;
                case ExchangeFieldValueType.Memo:
                case ExchangeFieldValueType.String:
                    return ValueAsString;
                case ExchangeFieldValueType.Integer:
                    return ValueAsInteger;
                case ExchangeFieldValueType.Boolean:
                    return ValueAsBoolean;
                case ExchangeFieldValueType.Amount:
                case ExchangeFieldValueType.Float:
                    return ValueAsDouble;
                case ExchangeFieldValueType.LongInteger:
                    return ValueAsLong;
            }

            return null;
        }

        public void SetValue(object value)
        {
            switch (FieldType)
            {
                case ExchangeFieldValueType.Date:
                case ExchangeFieldValueType.Time:
                case ExchangeFieldValueType.DateTime:
                    // Unboxing needs a boxed DateTime; null or any other type throws.
                    ValueAsDateTime = (DateTime)value;
                    break;
                case ExchangeFieldValueType.CollectionReference:
                    ValueAsCollectionId = (HiXCollectionReference)value;
                    break;
                case ExchangeFieldValueType.ObjectReference:
                    ValueAsObjectId = (HiXObjectReference)value;
                    break;
                case ExchangeFieldValueType.Memo:
                case ExchangeFieldValueType.String:
                    // The string cast accepts null but throws for any non-string value, with no
                    // conversion of the kind the numeric cases below perform.
                    ValueAsString = (string)value;
                    break;
                case ExchangeFieldValueType.Integer:
                    // Convert accepts other numeric types and numeric strings. Under
                    // round-half-to-even, 2.5 becomes 2 and 3.5 becomes 4, and null becomes 0.
                    ValueAsInteger = Convert.ToInt32(value);
                    break;
                case ExchangeFieldValueType.Boolean:
                    ValueAsBoolean = Convert.ToBoolean(value);
                    break;
                case ExchangeFieldValueType.Amount:
                case ExchangeFieldValueType.Float:
                    ValueAsDouble = Convert.ToDouble(value);
                    break;
                case ExchangeFieldValueType.LongInteger:
                    ValueAsLong = Convert.ToInt64(value);
                    break;
            }
        }
    }
}
