// ReSharper disable once CheckNamespace
namespace ZenreNor.PlatformServices.Component.Interface.AppEnvironment {
  /// <summary>
  /// Interface which can be used to get environment information of the currently running application.
  /// </summary>
  public interface IAppEnvironment {
    /// <summary>
    /// The name of the currently running process. This will typically return the executable name.
    /// </summary>
    string ProcessName { get; }
  }
}
