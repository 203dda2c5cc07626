/*
 * Base for objects that become read-only once Seal is called: subclasses call EnsureUnlocked in
 * their setters, and it throws after _locked is set. The serialization callbacks raise
 * _isDeserializing, so the serializer can assign members of an object that arrives sealed without
 * tripping that check.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [KnownType(typeof(ExchangeFieldValue))]
    [KnownType(typeof(ExchangeObject))]
    [KnownType(typeof(ExchangeObjectData))]
    [KnownType(typeof(ViewExpression))]
    [KnownType(typeof(FieldMetadata))]
    public class SealableObject : ISealable
    {
        [NonSerialized]
        bool _isDeserializing;
        /// <summary>
        /// Serialized under the name Locked, so a sealed object stays sealed after a round trip.
        /// </summary>
        [DataMember(Name = "Locked")]
        bool _locked;

        protected void EnsureUnlocked()
        {
            if (!_isDeserializing && _locked)
                throw new InvalidOperationException("Object is sealed");
        }

        public void Seal()
        {
            // The flag is set before SealInternal runs, so subclass overrides already see IsSealed
            // as true.
            _locked = true;
            SealInternal();
        }

        protected virtual void SealInternal()
        { }

        public bool IsSealed
        {
            get
            {
                return _locked;
            }
        }

        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            _isDeserializing = true;
        }

        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            _isDeserializing = false;
        }
    }
}
