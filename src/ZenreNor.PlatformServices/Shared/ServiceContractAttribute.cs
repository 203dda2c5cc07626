using System;
// ReSharper disable AnnotateNotNullParameter

namespace ZenreNor.PlatformServices.Shared
{
  /// <summary>
  /// Attribute class used to specify that a type defines a service contract. 
  /// If this attribute is specified on an interface the implementation provided to the <see cref="ServiceHost"/> MUST
  /// have decorated this attribute on the class.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false, AllowMultiple = false)]
  public sealed class ServiceContractAttribute : Attribute
  {
    /// <summary>
    /// Constructs a new attribute instance
    /// </summary>
    public ServiceContractAttribute()
    {
    }

    /// <summary>
    /// Gets or sets the name of the service contract
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the target namespace of the service contract
    /// </summary>
    public string Namespace { get; set; }
  }
}
