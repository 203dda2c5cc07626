namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Attribute which represents the C# 8 NullableContext Construct.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Delegate | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// Stores the flag.
        /// </summary>
        public readonly byte Flag;

        /// <summary>
        /// Default Attribute Constructor.
        /// </summary>
        /// <param name="flag">the flag</param>
        public NullableContextAttribute(byte flag)
        {
            // One flag holds the default nullability for the whole type or member this attribute
            // is placed on.
            this.Flag = flag;
        }
    }
}
