/*
 * Keyed operations: encrypting and decrypting with an IV, signing and checking signatures, and
 * deriving shared material from a private key and a peer key.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public interface ICryptographicEngine {
    byte[] Encrypt( ICryptographicKey key, byte[] data, byte[] iv );

    byte[] Decrypt( ICryptographicKey key, byte[] data, byte[] iv );

    bool VerifySignature( ICryptographicKey key, byte[] data, byte[] signature );

    byte[] Sign( ICryptographicKey key, byte[] data );

    byte[] DeriveKeyMaterial( ICryptographicKey privateKey, ICryptographicKey peerKey );
  }
}
