#pragma warning disable IDE0060 // Verwijder ongebruikte parameter
#nullable enable

using System;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Indicates an API is Null aware
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.GenericParameter | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    internal sealed partial class NullableAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NullableAttribute"/> class.
        /// </summary>
        /// <param name="flag">Nullable flag</param>
        public NullableAttribute(byte flag)
        {
            // A single flag is wrapped in a one-element array, so NullableFlags is always an
            // array, whichever constructor is used.
            NullableFlags = new byte[] { flag };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NullableAttribute"/> class.
        /// </summary>
        /// <param name="flags">An array of nullable flags</param>
        public NullableAttribute(byte[] flags)
        {
            // The given array is stored as passed, without copying, so changes to it afterwards
            // also show through NullableFlags.
            NullableFlags = flags;
        }
    }
}
