namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Attribute which represents the C# 8 Nullable Construct.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.GenericParameter | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// Stores the nullable flags.
        /// </summary>
        public readonly byte[] NullableFlags;

        /// <summary>
        /// Default Attribute Constructor.
        /// </summary>
        /// <param name="flag">the nullable flag</param>
        public NullableAttribute(byte flag)
        {
            // A single flag is stored as a one-element array, so readers of NullableFlags handle
            // both constructors the same way.
            this.NullableFlags = new byte[] { flag };
        }

        /// <summary>
        /// Default Attribute Constructor.
        /// </summary>
        /// <param name="flags">the nullable flags array</param>
        public NullableAttribute(byte[] flags)
        {
            // The array is stored as given; it is neither copied nor checked for null.
            this.NullableFlags = flags;
        }
    }
}
