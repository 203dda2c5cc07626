using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
  /// <summary>
  /// Names a type that may travel through the operations of the marked service or proxy besides
  /// the declared parameter and return types.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
  public sealed class ServiceKnownTypeAttribute : Attribute
  {
    /// <summary>
    /// Constructs a new attribute instance for the given known type.
    /// </summary>
    public ServiceKnownTypeAttribute(Type type)
    {
      Type = type;
    }

    /// <summary>
    /// The known type.
    /// </summary>
    public Type Type { get; }
  }
}
