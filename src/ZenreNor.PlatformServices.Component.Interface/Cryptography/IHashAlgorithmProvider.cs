/*
 * Hashes a whole byte array in one call under a named algorithm.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public interface IHashAlgorithmProvider {
    string AlgorithmName { get; }

    byte[] HashData( byte[] data );
  }
}
