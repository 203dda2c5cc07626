/*
 * Exports an elliptic curve key as bytes, optionally including its private part.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public interface IEllipticCurveKey {
    byte[] Export( bool includePrivateKey );
  }
}
