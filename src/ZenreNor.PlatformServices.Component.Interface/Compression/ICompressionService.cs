namespace ZenreNor.PlatformServices.Component.Interface.Compression {
  /// <summary>
  /// Marks a compression service that can be registered with and looked up from a compression
  /// service provider by its interface type.
  /// </summary>
  public interface ICompressionService {
  }
}
