using System;
using Lz4 = K4os.Compression.LZ4;

namespace ZenreNor.PlatformServices.Client.Compression.LZ4.Managed
{
	/// <summary>
	/// Raw LZ4 block codec used by <see cref="LZ4Helper"/>. The 32 and 64 bit variants produce and
	/// read the same block format; both run on the managed codec of K4os.Compression.LZ4.
	/// </summary>
	internal static class LZ4Codec
	{
		/// <summary>
		/// Gets the largest size a block of the given input length can take once encoded.
		/// </summary>
		public static int MaximumOutputLength(int inputLength)
		{
			return Lz4.LZ4Codec.MaximumOutputSize(inputLength);
		}

		/// <summary>
		/// Encodes the input range as one LZ4 block at the fast level.
		/// </summary>
		public static byte[] Encode32(byte[] input, int inputOffset, int inputLength)
		{
			return Encode(input, inputOffset, inputLength, Lz4.LZ4Level.L00_FAST);
		}

		/// <summary>
		/// Encodes the input range as one LZ4 block at the fast level.
		/// </summary>
		public static byte[] Encode64(byte[] input, int inputOffset, int inputLength)
		{
			return Encode(input, inputOffset, inputLength, Lz4.LZ4Level.L00_FAST);
		}

		/// <summary>
		/// Encodes the input range as one LZ4 block at the high compression level.
		/// </summary>
		public static byte[] Encode32HC(byte[] input, int inputOffset, int inputLength)
		{
			return Encode(input, inputOffset, inputLength, Lz4.LZ4Level.L09_HC);
		}

		/// <summary>
		/// Encodes the input range as one LZ4 block at the high compression level.
		/// </summary>
		public static byte[] Encode64HC(byte[] input, int inputOffset, int inputLength)
		{
			return Encode(input, inputOffset, inputLength, Lz4.LZ4Level.L09_HC);
		}

		/// <summary>
		/// Decodes a block whose decoded length is known; throws when the block does not decode to
		/// exactly that length.
		/// </summary>
		public static byte[] Decode32(byte[] input, int inputOffset, int inputLength, int outputLength)
		{
			return Decode(input, inputOffset, inputLength, outputLength);
		}

		/// <summary>
		/// Decodes a block whose decoded length is known; throws when the block does not decode to
		/// exactly that length.
		/// </summary>
		public static byte[] Decode64(byte[] input, int inputOffset, int inputLength, int outputLength)
		{
			return Decode(input, inputOffset, inputLength, outputLength);
		}

		/// <summary>
		/// Decodes a block into the output range and returns the decoded length. With
		/// knownOutputLength the block must fill the range exactly, otherwise the range is only the
		/// room available.
		/// </summary>
		public static int Decode32(byte[] input, int inputOffset, int inputLength, byte[] output, int outputOffset, int outputLength, bool knownOutputLength)
		{
			return Decode(input, inputOffset, inputLength, output, outputOffset, outputLength, knownOutputLength);
		}

		/// <summary>
		/// Decodes a block into the output range and returns the decoded length. With
		/// knownOutputLength the block must fill the range exactly, otherwise the range is only the
		/// room available.
		/// </summary>
		public static int Decode64(byte[] input, int inputOffset, int inputLength, byte[] output, int outputOffset, int outputLength, bool knownOutputLength)
		{
			return Decode(input, inputOffset, inputLength, output, outputOffset, outputLength, knownOutputLength);
		}

		private static byte[] Encode(byte[] input, int inputOffset, int inputLength, Lz4.LZ4Level level)
		{
			var buffer = new byte[MaximumOutputLength(inputLength)];
			int length = Lz4.LZ4Codec.Encode(input, inputOffset, inputLength, buffer, 0, buffer.Length, level);
			if (length <= 0)
			{
				return null;
			}

			var output = new byte[length];
			Buffer.BlockCopy(buffer, 0, output, 0, length);
			return output;
		}

		private static byte[] Decode(byte[] input, int inputOffset, int inputLength, int outputLength)
		{
			var output = new byte[outputLength];
			Decode(input, inputOffset, inputLength, output, 0, outputLength, true);
			return output;
		}

		private static int Decode(byte[] input, int inputOffset, int inputLength, byte[] output, int outputOffset, int outputLength, bool knownOutputLength)
		{
			int length = Lz4.LZ4Codec.Decode(input, inputOffset, inputLength, output, outputOffset, outputLength);
			if (length < 0 || (knownOutputLength && length != outputLength))
			{
				throw new ArgumentException("LZ4 block is corrupted, or invalid length has been given.");
			}

			return length;
		}
	}
}
