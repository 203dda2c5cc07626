namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Attribute which marks read-only members.
    /// </summary>
    internal sealed class IsReadOnlyAttribute : Attribute
    {
    }
}
