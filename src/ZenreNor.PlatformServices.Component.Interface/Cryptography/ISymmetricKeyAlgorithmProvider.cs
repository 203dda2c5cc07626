/*
 * Builds a symmetric ICryptographicKey from raw key material for a named algorithm.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public interface ISymmetricKeyAlgorithmProvider {
    string AlgorithmName { get; }

    ICryptographicKey CreateSymmetricKey( byte[] keyMaterial );
  }
}
