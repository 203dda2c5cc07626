using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    /// Uniquely identifies and describes an image.
    /// </summary>
    /// <remarks>
    /// This is to be used in the standard application architecture <see cref="ImageSource"/>, it
    /// uniquely identifies the <i>description</i> of an image.
    /// <para>
    /// An Image can more easily be referenced in MDL documents compared to the underlying dasmXImage which is more cumbersome
    /// to handle.
    /// </para>
    /// </remarks>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class HiXImageKey
    {
        /// <summary>Initializes a new instance of the <see cref="HiXImageKey"/> class.</summary>
        /// <param name="libraryId">The identifier that identifies the library this image belongs to.</param>
        /// <param name="imageKey">The image key that uniquely identifies the image, as it is known to the library
        /// referenced by <paramref name="libraryId"/>.</param>
        public HiXImageKey(string libraryId, string imageKey)
        {
            // Empty strings are rejected as well as null, and both are reported as
            // ArgumentNullException.
            if(string.IsNullOrEmpty(libraryId))
            {
                throw new ArgumentNullException("libraryId");
            }
            if(string.IsNullOrEmpty(imageKey))
            {
                throw new ArgumentNullException("imageKey");
            }
            this.LibraryId = libraryId;
            this.ImageKey = imageKey;
        }

        /// <summary>Initializes a new instance of the <see cref="HiXImageKey"/> class. Only used for serialization. Otherwise
        /// immutable.</summary>
        private HiXImageKey()
        {
        }

        /// <summary>Gets the identifier that identifies the library this image belongs to.</summary>
        [DataMember]
        public string LibraryId { get; private set; }

        /// <summary>Gets the image key that uniquely identifies the image, as it is known to the library
        /// referenced by <see cref="LibraryId"/>.</summary>
        [DataMember]
        public string ImageKey { get; private set; }

        /// <summary>
        /// Compares two objects for equality.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True when <paramref name="obj"/> is a <see cref="HiXImageKey"/> object with the same
        /// values for <see cref="LibraryId"/> and <see cref="ImageKey"/>, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            var that = obj as HiXImageKey;
            if(that == null)
            {
                return false;
            }
            // Ordinal and case-sensitive, so "Icons" and "icons" name different libraries.
            // GetHashCode hashes with the same ordinal comparer, keeping equal keys on equal
            // hashes.
            if(!string.Equals(this.LibraryId, that.LibraryId, StringComparison.Ordinal))
            {
                return false;
            }
            if(!string.Equals(this.ImageKey, that.ImageKey, StringComparison.Ordinal))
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
        public static bool operator ==(HiXImageKey a, HiXImageKey b)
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
        public static bool operator !=(HiXImageKey a, HiXImageKey b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Computes a hash value for this instance.
        /// </summary>
        /// <returns>The hash value for this instance.</returns>
        public override int GetHashCode()
        {
            // Null is hashed as empty so an instance whose members were absent from the serialized
            // data can still be hashed. XOR ignores order: ("a", "b") and ("b", "a") hash alike,
            // and a key whose two parts are equal hashes to 0. Equals still tells these apart.
            return StringComparer.Ordinal.GetHashCode(this.LibraryId ?? string.Empty) ^ StringComparer.Ordinal.GetHashCode(this.ImageKey ?? string.Empty);
        }

        /// <summary>
        /// Gets a string representation of the current structure. Helper method for debugging purposes.
        /// </summary>
        /// <returns>the string representation of this instance.</returns>
        public override string ToString()
        {
            // Produces debug text such as "Icons: Warning". A null member renders as an empty
            // string.
            return this.LibraryId + ": " + this.ImageKey;
        }
    }
}
