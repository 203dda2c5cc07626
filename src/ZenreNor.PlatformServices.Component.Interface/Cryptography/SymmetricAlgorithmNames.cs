/*
 * The one symmetric algorithm name: AES in CBC mode with PKCS7 padding.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public static class SymmetricAlgorithmNames {
    public static string AesCbcPkcs7 => "AES_CBC_PKCS7";
  }
}
