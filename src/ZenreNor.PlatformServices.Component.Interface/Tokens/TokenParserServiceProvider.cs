/*
 * Maps token types, compared without regard to case, to ITokenParserService objects on one
 * replaceable singleton. Lookups read the current dictionary without locking. RegisterTokenParser
 * copies that dictionary under a lock, adds the entry and swaps the reference in whole, so a
 * reader sees either the old map or the new one. Close installs an empty instance, which drops all
 * registrations.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ZenreNor.PlatformServices.Component.Interface.Tokens {
  /// <summary>
  /// The <see cref="TokenParserServiceProvider"/> provides the real implementation of token parser services from within WOO components.
  /// </summary>
  /// <remarks>
  /// The real implementation for <see cref="TokenParserServiceProvider"/> is provided by ZenreNor.PlatformServices.Component.Runtime.dll. Make sure that
  /// you are referencing ZenreNor.PlatformServices.Component.Runtime.dll when compiling.
  /// </remarks>
  public sealed class TokenParserServiceProvider {
    private static TokenParserServiceProvider _instance = new TokenParserServiceProvider();

    public static TokenParserServiceProvider Instance => _instance;

    internal static void Close() {
      _instance = new TokenParserServiceProvider();
    }

    private readonly object _syncRoot = new object();

    /// <summary>
    /// The dictionary is never changed after it is published. Each registration assigns a new copy,
    /// which is what lets lookups skip the lock.
    /// </summary>
    private Dictionary<string, ITokenParserService> _services = new Dictionary<string, ITokenParserService>( StringComparer.OrdinalIgnoreCase );

    private TokenParserServiceProvider() {}

    public ITokenParserService GetService( string tokenType ) {
      if ( !_services.TryGetValue( tokenType, out var result ) ) {
        throw new InvalidOperationException( "No token parser for token type '" + tokenType + "' is registered." );
      }
      return result;
    }

    public bool TryGetService( string tokenType, out ITokenParserService service ) {
      return _services.TryGetValue( tokenType, out service );
    }

    public static void RegisterTokenParser( string tokenType, ITokenParserService service ) {
      if ( _instance._services.ContainsKey( tokenType ) ) {
        throw new InvalidOperationException( "Token parser for token type '" + tokenType + "' is already registered." );
      }
      lock ( _instance._syncRoot ) {
        var dictionary = new Dictionary<string, ITokenParserService>( StringComparer.OrdinalIgnoreCase );
        foreach ( var kvp in _instance._services ) {
          dictionary.Add( kvp.Key, kvp.Value );
        }
        // A duplicate that passed the unlocked check above still fails here, because Add throws
        // ArgumentException for a key that already exists.
        dictionary.Add( tokenType, service );
        // Orders the copy's writes before the field is published, so lock-free readers never see a
        // half-built dictionary.
        Interlocked.MemoryBarrier();
        _instance._services = dictionary;
      }
    }
  }
}
