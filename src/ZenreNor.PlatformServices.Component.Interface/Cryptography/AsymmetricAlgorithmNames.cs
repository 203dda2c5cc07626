/*
 * String names for asymmetric signing schemes: RSA PKCS#1 signatures with SHA-1 to SHA-512, and
 * ECDSA on the P-256, P-384 and P-521 curves. Each property returns the same literal on every
 * read.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public static class AsymmetricAlgorithmNames {
    public static string RsaSignPkcs1Sha256 => "RSASIGN_PKCS1_SHA256";

    public static string RsaSignPkcs1Sha1 => "RSASIGN_PKCS1_SHA1";

    public static string RsaSignPkcs1Sha512 => "RSASIGN_PKCS1_SHA512";

    public static string RsaSignPkcs1Sha384 => "RSASIGN_PKCS1_SHA384";

    public static string EcdsaP256Sha256 => "ECDSA_P256_SHA256";

    public static string EcdsaP521Sha512 => "ECDSA_P521_SHA512";

    public static string EcdsaP384Sha384 => "ECDSA_P384_SHA384";
  }
}
