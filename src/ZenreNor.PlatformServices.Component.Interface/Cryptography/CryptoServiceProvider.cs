/*
 * Holds the single process-wide ICryptoService. RegisterCryptoService stores it once, Instance
 * hands it out, and the internal Close clears it so a later registration can succeed again.
 * Reading Instance before any registration throws InvalidOperationException.
 */
using System;

namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public static class CryptoServiceProvider {
    private static ICryptoService _instance;

    public static ICryptoService Instance {
      get {
        if ( _instance == null ) {
          throw new InvalidOperationException("No crypto service is registered.");
        }
        return _instance;
      }
    }

    public static void RegisterCryptoService( ICryptoService service ) {
      lock ( typeof( CryptoServiceProvider ) ) {
        if ( _instance != null ) {
          throw new InvalidOperationException("A crypto service is already registered.");
        }
        _instance = service;
      }
    }

    internal static void Close() {
      _instance = null;
    }
  }
}
