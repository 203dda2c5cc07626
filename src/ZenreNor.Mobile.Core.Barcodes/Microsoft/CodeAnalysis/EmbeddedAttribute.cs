using System;

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Attribute which marks embedded types.
    /// </summary>
    internal sealed class EmbeddedAttribute : Attribute
    {
    }
}
