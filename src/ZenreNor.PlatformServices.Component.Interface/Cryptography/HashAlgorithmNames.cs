/*
 * String names for hash algorithms from MD5 through SHA-512; each property returns a fixed
 * literal.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public static class HashAlgorithmNames {
    public static string Md5 => "MD5";

    public static string Sha1 => "SHA1";

    public static string Sha256 => "SHA256";

    public static string Sha384 => "SHA384";

    public static string Sha512 => "SHA512";
  }
}
