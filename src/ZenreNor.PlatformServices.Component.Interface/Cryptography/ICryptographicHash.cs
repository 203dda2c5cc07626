/*
 * Incremental hash: Append feeds bytes, and GetValueAndReset returns the digest.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public interface ICryptographicHash {
    void Append( byte[] data );

    byte[] GetValueAndReset();
  }
}
