namespace Microsoft.CodeAnalysis
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Reserved to be used by the compiler for tracking metadata.
    /// This class should not be used by developers in source code.
    /// </summary>
    [AttributeUsage(
      AttributeTargets.Assembly
      | AttributeTargets.Class
      | AttributeTargets.Delegate
      | AttributeTargets.Enum
      | AttributeTargets.Event
      | AttributeTargets.Field
      | AttributeTargets.Interface
      | AttributeTargets.Method
      | AttributeTargets.Module
      | AttributeTargets.Parameter
      | AttributeTargets.Property
      | AttributeTargets.ReturnValue
      | AttributeTargets.Struct,
      AllowMultiple = false,
      Inherited = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class EmbeddedAttribute : Attribute
    {
    }
}
