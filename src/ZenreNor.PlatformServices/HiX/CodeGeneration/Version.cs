namespace HiX.CodeGeneration
{
  /// <summary>
  /// Name and version of the code generator that wrote the generated proxies, as stamped on them by
  /// <see cref="ZenreNor.PlatformServices.Shared.Utilities.CodeGeneratedAttribute"/>.
  /// </summary>
  public static class Version
  {
    /// <summary>
    /// The name of the code generator.
    /// </summary>
    public const string GeneratorName = "HiX.CodeGeneration";

    /// <summary>
    /// The version of the code generator.
    /// </summary>
    public const string Number = "1.0.0.0";
  }
}
