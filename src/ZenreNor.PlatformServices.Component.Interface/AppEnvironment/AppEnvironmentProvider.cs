using System;

// ReSharper disable once CheckNamespace
namespace ZenreNor.PlatformServices.Component.Interface.AppEnvironment {
  /// <summary>
  /// The <see cref="AppEnvironmentProvider"/> can be used to get information about the current application environment.
  /// Examples are the name of the current process, a temporary directory which can be shared between multiple components,
  /// or a directory containing the designtime libraries of all installed components besides DAT.Framework.
  /// </summary>
  public static class AppEnvironmentProvider {
    private static IAppEnvironmentProvider _provider;

    /// <summary>
    /// Null until RegisterProvider runs; callers must allow for that.
    /// </summary>
    public static IAppEnvironmentProvider Provider => _provider;

    /// <summary>
    /// Register a new IAppEnvironmentProvider. This method is only used from within the DAT.Framework, and should <b>not</b> be used by other components.
    /// 
    /// If you believe a component actually needs this method, please contact us and explain the situation and the component.
    /// </summary>
    /// <param name="provider">The IAppEnvironmentProvider to register. No further IAppEnvironmentProvider is allowed to be registered afterwards.</param>
    /// <exception cref="InvalidOperationException">When a provider had already been registered.</exception>
    public static void RegisterProvider( IAppEnvironmentProvider provider ) {
      // The check and assignment are not locked, so concurrent first registrations can both pass
      // and the last write wins.
      if ( _provider != null ) {
        // The message names IAppEventProvider although the type checked is
        // IAppEnvironmentProvider.
        throw new InvalidOperationException("An IAppEventProvider is already registered");
      }
      // A null argument leaves the slot empty, so a later call may still register.
      _provider = provider;
    }
  }
}
