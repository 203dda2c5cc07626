/*
 * Key handle giving its algorithm name and whether it holds private material.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public interface ICryptographicKey {
    string Algorithm { get; }

    bool HasPrivateKey { get; }
  }
}
