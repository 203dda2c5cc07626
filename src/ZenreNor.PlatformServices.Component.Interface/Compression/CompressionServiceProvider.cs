/*
 * Holds a process-wide CompressionServiceProvider singleton that keeps no services. Close swaps in
 * a fresh instance, and the generic registration method has an empty body, so it stores nothing.
 */
using System;

namespace ZenreNor.PlatformServices.Component.Interface.Compression {
  public sealed class CompressionServiceProvider {
    private readonly object _syncRoot = new object();

    private static CompressionServiceProvider _instance = new CompressionServiceProvider();

    public static CompressionServiceProvider Instance => _instance;

    private CompressionServiceProvider() {}

    internal static void Close() {
      _instance = new CompressionServiceProvider();
    }

    [Obsolete( "This method is obsolete and will be removed in the future. You can safely remove calls towards it." )]
    public static void RegisterCompressionService< T >( T service ) where T : ICompressionService {}
  }
}
