using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
  /// <summary>
  /// Marks a generated proxy class with the HiX class id and version of the service it was built for.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
  public sealed class TypeFactoryAttribute : Attribute
  {
    /// <summary>
    /// The HiX class id of the service.
    /// </summary>
    public string HiXClassId { get; set; }

    /// <summary>
    /// The version of the service contract the class was generated from.
    /// </summary>
    public string Version { get; set; }
  }
}
