#region

using System;
using System.Runtime.Serialization;

#endregion

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    ///     Data that is typically used to identify a view.
    ///     This is the base type/base class.
    /// </summary>
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [KnownType(typeof (ViewIdentity))]
    [KnownType(typeof (ViewVersion))]
    [Serializable]
    public abstract class ViewIdentityBase
    {
        /// <summary>Initializes a new instance of the <see cref="ViewIdentityBase"/> class.</summary>
        protected ViewIdentityBase() {}

        /// <summary>Initializes a new instance of the <see cref="ViewIdentityBase"/> class.</summary>
        public ViewIdentityBase(string uri, string classId, string mode)
        {
            // Class id and mode are required; an empty string is rejected the same way as null.
            if (string.IsNullOrEmpty(classId)) throw new ArgumentNullException(nameof(classId));
            if (string.IsNullOrEmpty(mode)) throw new ArgumentNullException(nameof(mode));

            // Uri alone is optional; null is stored as an empty string, so a null uri and an empty
            // uri compare equal.
            Uri = uri ?? string.Empty;
            ClassId = classId ?? string.Empty;
            Mode = mode ?? string.Empty;
        }

        /// <summary>Gets the Uri.</summary>
        [DataMember]
        public string Uri { get; private set; }

        /// <summary>Gets the view's ClassId.</summary>
        [DataMember]
        public string ClassId { get; private set; }

        /// <summary>Gets the view's Mode.</summary>
        [DataMember]
        public string Mode { get; private set; }

        /// <summary>Tests whether the current object is equal to the specified object.</summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>True when both objects represent the same data, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Any subclass is accepted, so a ViewIdentity and a ViewVersion holding the same three
            // values compare equal here.
            var b = obj as ViewIdentityBase;
            if (b == null) return false;

            // class id
            if (!string.Equals(ClassId, b.ClassId, StringComparison.OrdinalIgnoreCase)) return false;

            // uri
            if (!string.Equals(Uri, b.Uri, StringComparison.OrdinalIgnoreCase)) return false;

            // mode
            if (!string.Equals(Mode, b.Mode, StringComparison.OrdinalIgnoreCase)) return false;

            // is equal 
            return true;
        }

        /// <summary>Tests whether 2 objects are equal to each other.</summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns>True when both objects represent the same data, otherwise false.</returns>
        public static bool operator ==(ViewIdentityBase a, ViewIdentityBase b)
        {
            // This also covers both sides being null, which counts as equal.
            if (object.ReferenceEquals(a, b)) return true;
            // Casting to object keeps these null tests from calling this operator again.
            if ((object)a == null || (object)b == null) return false;
            return a.Equals(b);
        }

        /// <summary>Tests whether 2 objects are not equal to each other.</summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns>True when the objects represent different data, otherwise false.</returns>
        public static bool operator !=(ViewIdentityBase a, ViewIdentityBase b) => !(a == b);

        /// <summary>Gets a hash code for this object.</summary>
        /// <returns>An integer that can be used as a hash code / key in hash tables.</returns>
        public override int GetHashCode()
        {
            // Instances filled by deserialization skip the constructor and may hold null, which
            // the comparer's GetHashCode does not accept.
            var urlHashCode = Uri ?? string.Empty;
            var classIdHashCode = ClassId ?? string.Empty;
            var modeHashCode = Mode ?? string.Empty;

            // This uses the same case-insensitive comparison as Equals, so "Edit" and "EDIT" give
            // the same hash, as objects that compare equal must.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(urlHashCode) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(classIdHashCode) ^
                   StringComparer.OrdinalIgnoreCase.GetHashCode(modeHashCode);
        }

        /// <summary>Returns a string representation of the current object.</summary>
        /// <returns>A string representation that describes the current object.</returns>
        public override string ToString() => $"uri: {Uri}, classId: {ClassId}, mode: {Mode}";
    }
}
