using System;
// ReSharper disable AnnotateNotNullParameter

namespace ZenreNor.PlatformServices.Shared
{
  /// <summary>
  /// Attribute added to assemblies to specify default namespace setting when the server genererates a client proxy
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly)]
  public class DefaultNamespaceAttribute : Attribute
  {
    /// <summary>
    /// Construct new attribute instance
    /// </summary>
    /// <param name="defaultNamespace">The default namespace to use for referenced types</param>
    public DefaultNamespaceAttribute(string defaultNamespace)
    {
      // Read when a client proxy is generated, and applied as the namespace for referenced types.
      DefaultNamespace = defaultNamespace;
    }

    /// <summary>
    /// The default namespace
    /// </summary>
    public string DefaultNamespace { get; private set; }
  }
}
