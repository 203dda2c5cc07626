/*
 * Holds a named expression string and its declared return type for a view. Name and ReturnType are
 * fixed by the public constructor and have private setters for the serializer, while Value can be
 * set publicly.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;
using DebuggerDisplay = System.Diagnostics.DebuggerDisplayAttribute;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [DebuggerDisplay("ViewExpression: {_name}")]
    public sealed class ViewExpression : SealableObject, INamedItem
    {
        private string _name;
        private string _value;
        /// <summary>
        /// Initial value of the field; the public constructor always replaces it with its argument.
        /// </summary>
        private ExchangeFieldValueType _returnType = ExchangeFieldValueType.Unknown;

        private ViewExpression()
        {
        }

        public ViewExpression(string name, string value, ExchangeFieldValueType theReturnType)
        {
            _name = name;
            _value = value;
            _returnType = theReturnType;
        }

        [DataMember]
        public ExchangeFieldValueType ReturnType
        {
            get
            {
                return _returnType;
            }
            private set
            {
                _returnType = value;
            }
        }

        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            private set
            {
                _name = value;
            }
        }

        [DataMember]
        public string Value
        {
            get
            {
                return _value;
            }
            // This setter has no EnsureUnlocked call, so Value can still be assigned after Seal.
            set
            {
                _value = value;
            }
        }
    }
}
