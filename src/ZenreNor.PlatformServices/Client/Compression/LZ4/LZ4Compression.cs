/*
 * Implements the LZ4 compression interface by forwarding each of its four calls unchanged to the
 * managed LZ4Helper. CompressionServiceProvider seeds an instance of this type as its default.
 */
using ZenreNor.PlatformServices.Client.Compression.LZ4.Managed;
using ZenreNor.PlatformServices.Component.Interface.Compression;

namespace ZenreNor.PlatformServices.Client.Compression.LZ4
{
	public sealed class LZ4Compression : ILZ4Compression
	{
		public byte[] Compress(byte[] input)
		{
			return LZ4Helper.Compress(input);
		}

		public byte[] Compress(byte[] input, int inputOffset, int inputLength, int passes)
		{
			return LZ4Helper.Compress(input, inputOffset, inputLength, passes);
		}

		public byte[] Decompress(byte[] input)
		{
			return LZ4Helper.Decompress(input);
		}

		public byte[] Decompress(byte[] input, int inputOffset, int inputLength)
		{
			return LZ4Helper.Decompress(input, inputOffset, inputLength);
		}
	}
}
