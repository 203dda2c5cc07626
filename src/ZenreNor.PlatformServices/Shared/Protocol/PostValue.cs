namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using ZenreNor.PlatformServices.Shared.Utilities;

    /// <summary>
    /// PostValue represents the contract datatype for proper serialization of primitive and complex types.
    /// </summary>
    /// <remarks>
    /// The Hi-X Eventsystem uses the PostValue class to transfer/read/write data between externals and Hi-X.
    /// The PostValue serializes compound objects to a list of PostValueFields.
    /// One must use the PostValue class or PostValueField class when using the Hi-X Eventsystem.
    /// <br/>
    /// <br/>
    /// The PostValueType defines all the supported primitive and complex types.
    /// Also the PostValueFieldType indicates what datatype the Value in the PostValueField represents.<br/>
    /// HiXOjbjectReference, HiXCollectionReference, byte[] (Blob), Image are not handled by the PostValue.
    /// They can only be used directly when responding and returned internally by Hi-X.
    /// </remarks>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [KnownType(typeof(HiXObjectReference))]
    [KnownType(typeof(HiXCollectionReference))]
    [KnownType(typeof(HiXImageKey))]
    [KnownType(typeof(byte[]))]
    [KnownType(typeof(PostValues))]
    [KnownType(typeof(PostValuesCollection))]
    [KnownType(typeof(PostValueField))]
    [DebuggerDisplay("PostValue: Type = {_valueType}, Value = {_value}")]
    public class PostValue : IJsonCustomMemberTypeProvider
    {
        /// <summary>
        /// Both fields are set only through the constructor, so the value and its type stay
        /// consistent after construction.
        /// </summary>
        private PostValueFieldType _valueType;
        private object _value;

        /// <summary>
        /// Default constructor
        /// </summary>
        internal PostValue()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="valueType">valueType</param>
        /// <param name="value">value</param>
        public PostValue(PostValueFieldType valueType, object value)
        {
            this.ValueType = valueType;
            this.Value = value;
            // The check runs after both properties are set, because ValidateValueType reads them.
            // Null is accepted for every kind.
            if (!this.ValidateValueType(true))
            {
                // The message names the declared kind and the runtime type. For example, a Float
                // with an int value reports System.Int32, since an int is not a double.
                throw new InvalidOperationException("Provided value does not match the field value type. ValueType: " + valueType.ToString() + " Actual Type: " + (value == null ? "(null)" : value.GetType().FullName));
            }
        }

        /// <summary>
        /// Each kind accepts exactly one CLR type, with no conversion. A Float holding 3 as an int
        /// or a Currency holding a decimal fails. A kind not listed here always returns false.
        /// </summary>
        private bool ValidateValueType(bool allowNull)
        {
            if (this.ValueType == PostValueFieldType.Blob)
            {
                if ((allowNull && (this.Value == null)) || (this.Value is byte[])) return true;
            }
            else if (this.ValueType == PostValueFieldType.Boolean)
            {
                if ((allowNull && (this.Value == null)) || (this.Value is bool)) return true;
            }
            else if (this.ValueType == PostValueFieldType.Currency)
            {
                // Currency is stored as double, just like Float.
                if ((allowNull && (this.Value == null)) || (this.Value is double)) return true;
            }
            else if (this.ValueType == PostValueFieldType.Date)
            {
                // Date, Time and DateTime all use DateTime, so this check does not tell them
                // apart.
                if ((allowNull && (this.Value == null)) || (this.Value is DateTime)) return true;
            }
            else if (this.ValueType == PostValueFieldType.Time)
            {
                if ((allowNull && (this.Value == null)) || (this.Value is DateTime)) return true;
            }
            else if (this.ValueType == PostValueFieldType.DateTime)
            {
                if ((allowNull && (this.Value == null)) || (this.Value is DateTime)) return true;
            }
            else if (this.ValueType == PostValueFieldType.Float)
            {
                if ((allowNull && (this.Value == null)) || (this.Value is double)) return true;
            }
            else if (this.ValueType == PostValueFieldType.ImageKey)
            {
                if ((allowNull && (this.Value == null)) || (this.Value is HiXImageKey)) return true;
            }
            else if (this.ValueType == PostValueFieldType.Integer)
            {
                if ((allowNull && (this.Value == null)) || (this.Value is int)) return true;
            }
            else if (this.ValueType == PostValueFieldType.Integer64)
            {
                if ((allowNull && (this.Value == null)) || (this.Value is long)) return true;
            }
            else if (this.ValueType == PostValueFieldType.Object)
            {
                if ((allowNull && (this.Value == null)) || (this.Value is PostValues)) return true;
            }
            else if (this.ValueType == PostValueFieldType.Collection)
            {
                if ((allowNull && (this.Value == null)) || (this.Value is PostValuesCollection)) return true;
            }
            else if (this.ValueType == PostValueFieldType.ObjectId)
            {
                if ((allowNull && (this.Value == null)) || (this.Value is HiXObjectReference)) return true;
            }
            else if (this.ValueType == PostValueFieldType.CollectionReference)
            {
                if ((allowNull && (this.Value == null)) || (this.Value is HiXCollectionReference)) return true;
            }
            else if (this.ValueType == PostValueFieldType.Memo ||
                this.ValueType == PostValueFieldType.ObjectMemo ||
                this.ValueType == PostValueFieldType.String ||
                this.ValueType == PostValueFieldType.ImageUrl ||
                this.ValueType == PostValueFieldType.AudioUrl ||
                this.ValueType == PostValueFieldType.VideoUrl ||
                this.ValueType == PostValueFieldType.Url)
            {
                // All text-like kinds, including the URL kinds, share string, and the content is
                // not checked.
                if ((allowNull && (this.Value == null)) || (this.Value is string)) return true;
            }
            return false;
        }

        /// <summary>
        /// This tells the JSON layer which CLR type to use for Value, because Value is declared as
        /// object and serialized without a type name.
        /// </summary>
        Type IJsonCustomMemberTypeProvider.ProvideMemberType(string member)
        {
            if (string.Equals("Value", member, StringComparison.Ordinal))
            {
                // The mapping comes from ValueType, so ValueType has to be read before Value. Its
                // Order of -2 puts it first.
                return ExchangeUtil.MapPostValueFieldType(this.ValueType, true);
            }
            // Other members get null, which leaves their declared type in effect.
            return null;
        }

        /// <summary>
        /// Returns the type of the Value
        /// </summary>
        [DataMember]
        [CSJsonProperty(Order = -2)]
        public PostValueFieldType ValueType
        {
            get { return _valueType; }
            private set { _valueType = value; }
        }

        /// <summary>
        /// The value of the type
        /// </summary>
        [DataMember]
        [CSJsonProperty(NoTypeName = true)]
        public object Value
        {
            get { return _value; }
            private set { _value = value; }
        }
    }
}
