/*
 * String names for ECDH key agreement on the P-256, P-384 and P-521 curves, each paired with a
 * SHA-2 hash.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public static class KeyAgreementAlgorithmNames {
    public static string EcdhP256Sha256 => "ECDH_P256_SHA256";

    public static string EcdhP384Sha384 => "ECDH_P384_SHA384";

    public static string EcdhP521Sha512 => "ECDH_P521_SHA512";
  }
}
