namespace ZenreNor.PlatformServices.Views.Contracts
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a view identifier.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class ViewId
    {
        /// <summary>
        /// required for serialization.
        /// </summary>
        private ViewId()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewId"/> class.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="mode">The mode.</param>
        /// <exception cref="ArgumentNullException">uri
        /// or
        /// fileType
        /// or
        /// mode</exception>
        public ViewId(string uri, string fileType, string mode)
        {
            // An empty string is rejected too, with the same exception type as null.
            if (string.IsNullOrEmpty(uri))
            {
                throw new ArgumentNullException(nameof(uri));
            }

            if (string.IsNullOrEmpty(fileType))
            {
                throw new ArgumentNullException(nameof(fileType));
            }

            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException(nameof(mode));
            }

            this.Uri = uri;
            this.FileType = fileType;
            this.Mode = mode;
        }

        /// <summary>
        /// Gets the URI.
        /// </summary>
        /// <value>
        /// The URI.
        /// </value>
        [DataMember]
        public string Uri { get; private set; }

        /// <summary>
        /// Gets the type of the file.
        /// </summary>
        /// <value>
        /// The type of the file.
        /// </value>
        [DataMember]
        public string FileType { get; private set; }

        /// <summary>
        /// Gets the mode.
        /// </summary>
        /// <value>
        /// The mode.
        /// </value>
        [DataMember]
        public string Mode { get; private set; }

        /// <summary>
        /// Determines whether the specified <see cref="object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null argument or an object of any other type gives null here and so is never
            // equal.
            var that = obj as ViewId;
            if (that == null)
            {
                return false;
            }

            // All three parts must match ignoring case; the order of the checks only decides which
            // mismatch returns first.
            if (!string.Equals(this.FileType, that.FileType, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (!string.Equals(this.Uri, that.Uri, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (!string.Equals(this.Mode, that.Mode, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">The b.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(ViewId a, ViewId b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // The casts to object stop this check from calling this operator again and recursing
            // without end.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">The b.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(ViewId a, ViewId b)
        {
            // Built on == so the two operators can never disagree.
            return !(a == b);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // The private constructor leaves every property null, so a null part hashes as an
            // empty string instead of throwing.
            var hcUri = this.Uri ?? string.Empty;
            var hcFileType = this.FileType ?? string.Empty;
            var hcMode = this.Mode ?? string.Empty;
            // Each part is hashed with the same ordinal ignore-case comparer that Equals uses, so
            // ids differing only in letter case get equal hashes. XOR ignores which field holds
            // which value, so ids with swapped parts share a hash but still compare unequal.
            return
                StringComparer.OrdinalIgnoreCase.GetHashCode(hcUri)
                ^ StringComparer.OrdinalIgnoreCase.GetHashCode(hcFileType)
                ^ StringComparer.OrdinalIgnoreCase.GetHashCode(hcMode);
        }
    }
}
