using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
  /// <summary>
  /// Marks a class as written by a code generator, naming the generator and its version.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum, Inherited = false, AllowMultiple = false)]
  public sealed class CodeGeneratedAttribute : Attribute
  {
    /// <summary>
    /// Constructs a new attribute instance.
    /// </summary>
    /// <param name="generator">The name of the generator</param>
    /// <param name="version">The version of the generator</param>
    public CodeGeneratedAttribute(string generator, string version)
    {
      Generator = generator;
      Version = version;
    }

    /// <summary>
    /// The name of the generator.
    /// </summary>
    public string Generator { get; }

    /// <summary>
    /// The version of the generator.
    /// </summary>
    public string Version { get; }
  }
}
