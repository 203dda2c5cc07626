using System;

namespace ZenreNor.PlatformServices.Shared.Services
{
  /// <summary>
  /// Names the service contract that a generated proxy method serves.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
  public sealed class ServicePortAttribute : Attribute
  {
    /// <summary>
    /// The service contract interface; lower case, as the generated proxies set it.
    /// </summary>
    public Type type;
  }
}
