/*
 * Entry point to cryptography: exposes a random-byte buffer and an engine, and opens symmetric,
 * asymmetric and hash providers by algorithm name.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public interface ICryptoService {
    ICryptographicBuffer CryptographicBuffer { get; }

    ICryptographicEngine CryptographicEngine { get; }

    ISymmetricKeyAlgorithmProvider OpenSymmetricAlgorithm( string algorithm );

    IAsymmetricKeyAlgorithmProvider OpenAsymmetricAlgorithm( string algorithm );

    IHashAlgorithmProvider OpenHashAlgorithm( string algorithm );
  }
}
