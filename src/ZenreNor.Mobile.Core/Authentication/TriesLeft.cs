namespace ZenreNor.Mobile.Core.Authentication
{
    using ZenreNor.Mobile.Core.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Persisted in secure storage. Value is nullable, and a null value means the count is reset to
    /// MaxTries on load.
    /// </summary>
    [DataContract]
    [DataStructureVersion(1)]
    /// <summary>
    /// Class containing the information about the number of remaining authentication tries.
    /// </summary>
    public class TriesLeft
    {
        /// <summary>
        /// Null is stored when TriesLeft was never loaded. GetStoredTriesLeftAsync treats null as a
        /// reset.
        /// </summary>
        [DataMember]
        /// <inheritdoc cref="TriesLeft"/>
        public int? Value { get; private set; }

        /// <summary>
        /// Creates a new instance of <see cref="TriesLeft"/> serialization.
        /// </summary>
        public TriesLeft()
        {

        }

        /// <summary>
        /// Creates a new instance of <see cref="TriesLeft"/>.
        /// </summary>
        /// <param name="value"><see cref="Value"/></param>
        public TriesLeft(int? value)
        {
            Value = value;
        }
    }
}
