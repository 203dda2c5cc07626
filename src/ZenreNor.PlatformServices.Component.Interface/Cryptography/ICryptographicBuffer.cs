/*
 * Source of random bytes; GenerateRandom takes the byte count wanted.
 */
namespace ZenreNor.PlatformServices.Component.Interface.Cryptography {
  public interface ICryptographicBuffer {
    byte[] GenerateRandom( uint length );
  }
}
