namespace ZenreNor.PlatformServices.Component.Interface.Compression {
  /// <summary>
  /// The ILZ4Compression interface allows for LZ4 compression algorithms.
  /// </summary>
  public interface ILZ4Compression : ICompressionService {
    /// <summary>Performs LZ4 compression with high ratio.</summary>
    /// <param name="input">A byte array that contains the data to compress.</param>
    /// <returns>a byte array that contains the compressed data.</returns>
    /// <remarks><para>The returned byte array can be decompressed with <see cref="M:Decompress(byte[])" />.</para></remarks>
    byte[] Compress(byte[] input);

    /// <summary>Performs LZ4 compression with high ratio.</summary>
    /// <param name="input">A byte array that contains the data to compress.</param>
    /// <param name="inputOffset">A zero-based byte offset in input at which to begin compressing.</param>
    /// <param name="inputLength">The afmount of input that is required to be compressed.</param>
    /// <param name="passes">A number for indication of how many search passes during the compression phase.</param>
    /// <returns>a byte array that contains the compressed data.</returns>
    /// <remarks><para>The returned byte array can be decompressed with <see cref="M:Decompress(byte[],System.Int32,System.Int32)" />.</para></remarks>
    byte[] Compress(byte[] input, int inputOffset, int inputLength, int passes);

    /// <summary>Decompresses input that has been compressed with <see cref="M:Compress(byte[])" />.</summary>
    /// <param name="input">The byte array to decompress, which must have been compressed with <see cref="M:Compress(byte[])" />.</param>
    /// <returns>The decompressed data, as a byte array.</returns>
    byte[] Decompress(byte[] input);

    /// <summary>Decompresses input and writes it to output.</summary>
    /// <param name="input">A byte array that contains the data to decompress.</param>
    /// <param name="inputOffset">A zero-based byte offset in input at which to begin decompression.</param>
    /// <param name="inputLength">The number of bytes to decompress.</param>
    /// <returns>a byte array that contains the decompressed data.</returns>
    byte[] Decompress(byte[] input, int inputOffset, int inputLength);
  }
}
