/*
 * Disposable owner of an ICryptographicKey, which it hands out through GetKey.
 */
using System;

namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public interface ICryptographicKeyHolder : IDisposable {
    ICryptographicKey GetKey();
  }
}
