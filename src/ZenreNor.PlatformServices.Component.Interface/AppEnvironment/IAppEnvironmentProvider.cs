// ReSharper disable once CheckNamespace
namespace ZenreNor.PlatformServices.Component.Interface.AppEnvironment {
  /// <summary>
  /// The IAppEnvironmentProvider provides the <see cref="IAppEnvironment"/>, containing information about the current application environment.
  /// </summary>
  public interface IAppEnvironmentProvider {
    /// <summary>
    /// The <see cref="IAppEnvironment"/> object which provides environment information of the currently running application.
    /// </summary>
    IAppEnvironment AppEnvironment { get; }
  }
}
