/*
 * Produces ICryptographicKey objects for one named asymmetric algorithm, by generating sized key
 * pairs or importing blobs.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public interface IAsymmetricKeyAlgorithmProvider {
    string AlgorithmName { get; }

    ICryptographicKey CreateKeyPair( uint keySize );

    ICryptographicKey ImportKeyPair( byte[] keyBlob );

    ICryptographicKey ImportPublicKey( byte[] keyBlob );
  }
}
