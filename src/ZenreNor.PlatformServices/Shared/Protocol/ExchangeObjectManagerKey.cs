using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    /// Serves as a key in an <see cref="SRExchangeObjectManager"/>.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [DebuggerDisplay("ExchangeObjectManagerKey - objectId: {ObjectId} extraKey: {ExtraKey}")]
    public sealed class ExchangeObjectManagerKey
    {
        /// <summary>
        /// Set only between the two deserialization callbacks, so GetHashCode knows the properties
        /// may still be unset and must not cache.
        /// </summary>
        [NonSerialized]
        private bool _isDeserializing;

        /// <summary>
        /// Cached hash, valid because ObjectId and ExtraKey are set only by the constructor or the
        /// deserializer. Null means not yet computed.
        /// </summary>
        private int? _hashCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeObjectManagerKey"/> class.
        /// </summary>
        /// <param name="objectId">The Element value for the key.</param>
        /// <param name="extraKey">Extra information for the key. The
        /// <see cref="ExchangeObjectManager"/> that holds this key might hold
        /// multiple entries with (shallow-) nearly identical content, where the
        /// extraKey can be used to distinguish between them. (E.g., localization
        /// data for multiple locales.)</param>
        public ExchangeObjectManagerKey(HiXObjectReference objectId, string extraKey)
        {
            if(objectId == null)
            {
                throw new ArgumentNullException("objectId");
            }
            if(extraKey == null)
            {
                throw new ArgumentNullException("extraKey");
            }
            this.ObjectId = objectId;
            this.ExtraKey = extraKey;
        }

        /// <summary>
        /// Used by deserialization only; both properties stay null until their members are read
        /// back.
        /// </summary>
        private ExchangeObjectManagerKey()
        {
        }

        /// <summary>
        /// Gets the object id.
        /// </summary>
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference ObjectId { get; private set; }

        /// <summary>
        /// Gets the extra information for the key.
        /// </summary>
        [DataMember]
        public string ExtraKey { get; private set; }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            var that = obj as ExchangeObjectManagerKey;
            if(that == null)
            {
                return false;
            }

            // Ordinal and case-sensitive, so "en-US" and "en-us" are different keys. GetHashCode
            // uses the same comparison, which keeps equal keys on equal hashes.
            if(!string.Equals(this.ExtraKey, that.ExtraKey, StringComparison.Ordinal))
            {
                return false;
            }

            if(this.ObjectId != that.ObjectId)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The equality operator.
        /// </summary>
        /// <param name="a">operand 1</param>
        /// <param name="b">operand 2</param>
        /// <returns>true if a equals to b, false otherwise</returns>
        public static bool operator ==(ExchangeObjectManagerKey a, ExchangeObjectManagerKey b)
        {
            // Also makes two null operands equal.
            if(Object.ReferenceEquals(a, b))
            {
                return true;
            }
            if(Object.ReferenceEquals(a, null) || Object.ReferenceEquals(b, null))
            {
                return false;
            }
            return a.Equals(b);
        }

        /// <summary>
        /// The not equal operator. 
        /// </summary>
        /// <param name="a">operand 1</param>
        /// <param name="b">operand 2</param>
        /// <returns>true if a is not equal to b, false otherwise</returns>
        public static bool operator !=(ExchangeObjectManagerKey a, ExchangeObjectManagerKey b)
        {
            return !(a == b);
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            this._isDeserializing = true;
            // Drop any hash restored with the field state so it is recomputed from the values read
            // here.
            this._hashCode = null;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            this._isDeserializing = false;
            // The members are now assigned, so the next GetHashCode call computes and caches the
            // final value.
            this._hashCode = null;
        }

        /// <inheritdoc/>
        // Performance hack; cache the hash code for the immutable object
        // (Called a lot by NH/XPath, to a measurable performance impact and lots of GC-allocation.)
        public override int GetHashCode()
        {
            var hashCode = this._hashCode;
            if(!hashCode.HasValue)
            {
                // The null fallbacks let a hash be taken mid-deserialization, before the members
                // are assigned.
                hashCode = (this.ObjectId ?? HiXObjectReference.Invalid).GetHashCode() ^ StringComparer.Ordinal.GetHashCode(this.ExtraKey ?? string.Empty);
                // A hash from partly read fields would differ from the final one, so it is
                // returned but not stored.
                if(!this._isDeserializing)
                {
                    this._hashCode = hashCode;
                }
            }
            return hashCode.Value;
        }
    }
}
