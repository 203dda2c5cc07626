using System;

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Indicates code is embedded from another assembly
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Delegate, AllowMultiple = false, Inherited = true)]
    internal sealed class EmbeddedAttribute : System.Attribute
    {
    }
}
