/*
 * Packs a byte range into a short prefix plus LZ4-encoded data, and unpacks it again. Compress
 * writes a format byte, a count of length bytes and the original length in little-endian order.
 * Format 1 is one encoding pass. Format 2 feeds the first pass's output through the HC encoder.
 * Decompress reads the prefix back to choose one or two decode passes and to size the result. Both
 * directions pick the 32-bit or 64-bit codec routines by IntPtr.Size.
 */
using System;

namespace ZenreNor.PlatformServices.Client.Compression.LZ4.Managed
{
	internal static class LZ4Helper
	{
		public static byte[] Compress(byte[] input)
		{
			return Compress(input, 0, input.Length, 1);
		}

		/// <summary>
		/// Only 1 or 2 passes are accepted, and an empty range is rejected, so the stored length is
		/// never zero.
		/// </summary>
		public static byte[] Compress(byte[] input, int inputOffset, int inputLength, int passes)
		{
			if (input == null)
			{
				throw new ArgumentNullException("input");
			}
			if (inputOffset < 0)
			{
				throw new ArgumentOutOfRangeException("inputOffset");
			}
			if (inputLength <= 0)
			{
				throw new ArgumentOutOfRangeException("inputLength");
			}
			if (inputOffset + inputLength > input.Length)
			{
				throw new ArgumentOutOfRangeException("inputOffset+inputLength");
			}
			if (passes < 1 || passes > 2)
			{
				throw new ArgumentOutOfRangeException("passes");
			}

			// value first holds the length bits not yet written, then the prefix size, which is
			// how many header bytes are copied to the output.
			int value = 0;
			int i;
			byte[] header = new byte[10];
			if (passes == 1)
			{
				header[0] = 1;
				value = inputLength;
				i = 0;
				// Writes the length low byte first: for 300 (0x012C) it stores 0x2C then 0x01,
				// leaves i at 2, and the prefix becomes 4 bytes.
				while (value > 0 && i < 8)
				{
					header[2 + i] = (byte)(value & 0xFF);
					value = value >> 8;

					i++;
				}
				if (value != 0)
				{
					throw new NotSupportedException("input too large");
				}
				header[1] = (byte)i;
				value = 2 + i;
			}
			byte[] compressed;
			// IntPtr.Size is 4 in a 32-bit process, which selects the 32-bit encoder.
			if (IntPtr.Size == 4)
			{
				compressed = LZ4Codec.Encode32(input, inputOffset, inputLength);
			}
			else
			{
				compressed = LZ4Codec.Encode64(input, inputOffset, inputLength);
			}
			if (compressed == null || compressed.Length == 0)
			{
				throw new Exception("Compression failed");
			}
			byte[] output;
			if (passes == 1)
			{
				output = new byte[compressed.Length + value];
				Buffer.BlockCopy(header, 0, output, 0, value);
				Buffer.BlockCopy(compressed, 0, output, value, compressed.Length);
				return output;
			}
			// For two passes the prefix still records the original input length, not the size of
			// the intermediate data.
			header[0] = 2;
			value = inputLength;
			i = 0;
			while (value > 0 && i < 8)
			{
				header[2 + i] = (byte)(value & 0xFF);
				value = value >> 8;

				i++;
			}
			if (value != 0)
			{
				throw new NotSupportedException("input too large");
			}
			header[1] = (byte)i;
			value = 2 + i;

			byte[] compressedHC;
			if (IntPtr.Size == 4)
			{
				// The HC pass takes the first pass's output, not the caller's input.
				compressedHC = LZ4Codec.Encode32HC(compressed, 0, compressed.Length);
			}
			else
			{
				compressedHC = LZ4Codec.Encode64HC(compressed, 0, compressed.Length);
			}
			output = new byte[compressedHC.Length + value];
			Buffer.BlockCopy(header, 0, output, 0, value);
			Buffer.BlockCopy(compressedHC, 0, output, value, compressedHC.Length);
			return output;
		}

		public static byte[] Decompress(byte[] input)
		{
			return Decompress(input, 0, input.Length);
		}

		public static byte[] Decompress(byte[] input, int inputOffset, int inputLength)
		{
			if (input == null)
			{
				throw new ArgumentNullException("input");
			}
			if (inputOffset < 0)
			{
				throw new ArgumentOutOfRangeException("inputOffset");
			}
			// Three bytes is the least that can hold the format, the count and one length byte.
			if (inputLength< 3)
			{
				throw new ArgumentOutOfRangeException("inputLength");
			}
			if (inputOffset + inputLength> input.Length)
			{
				throw new ArgumentOutOfRangeException("inputOffset+inputLength");
			}

			var format = (int)input[inputOffset];
			var lengthBytes = (int)input[inputOffset + 1];
			// Rejects unknown formats and prefixes that claim more length bytes than the range
			// holds.
			if (lengthBytes > 8 || inputLength < 2 + lengthBytes || (format != 1 && format != 2))
			{
				throw new Exception("Invalid data");
			}
			int originalLength = 0;
			for (int i = 0; i < lengthBytes; i++)
			{
				// Rebuilds the little-endian length: bytes 0x2C, 0x01 give 0x2C + (0x01 << 8) =
				// 300.
				originalLength += ((int)input[inputOffset + 2 + i] << 8 * i);
			}
			// With four length bytes, a top byte of 0x80 or more sets the sign bit and makes the
			// length negative.
			if (originalLength < 0)
			{
				throw new Exception("Invalid data");
			}
			if (format == 1)
			{
				byte[] output;
				if (IntPtr.Size == 4)
				{
					// The payload starts after the 2 + lengthBytes prefix and runs to the end of
					// the range.
					output = LZ4Codec.Decode32(input, inputOffset + 2 + lengthBytes, inputLength- 2 - lengthBytes, originalLength);
				}
				else
				{
					output = LZ4Codec.Decode64(input, inputOffset + 2 + lengthBytes, inputLength- 2 - lengthBytes, originalLength);
				}
				if (output == null || output.Length == 0)
				{
					throw new Exception("Decompression failed");
				}
				return output;
			}
			// The intermediate buffer is sized from originalLength by the codec's worst-case
			// bound, because the prefix does not store the first-pass size.
			byte[] buffer = new byte[LZ4Codec.MaximumOutputLength(originalLength)];
			int firstPassLength;
			if (IntPtr.Size == 4)
			{
				// The returned count is used as the length of the intermediate data, and zero or
				// less is treated as failure.
				firstPassLength = LZ4Codec.Decode32(input, inputOffset + 2 + lengthBytes, inputLength- 2 - lengthBytes, buffer, 0, buffer.Length, false);
			}
			else
			{
				firstPassLength = LZ4Codec.Decode64(input, inputOffset + 2 + lengthBytes, inputLength- 2 - lengthBytes, buffer, 0, buffer.Length, false);
			}
			if (firstPassLength <= 0)
			{
				throw new Exception("Decompression failed");
			}
			byte[] result;
			if (IntPtr.Size == 4)
			{
				// The second decode undoes the normal pass, giving back originalLength bytes.
				result = LZ4Codec.Decode32(buffer, 0, firstPassLength, originalLength);
			}
			else
			{
				result = LZ4Codec.Decode64(buffer, 0, firstPassLength, originalLength);
			}
			if (result == null || result.Length == 0)
			{
				throw new Exception("Decompression failed");
			}
			return result;
		}
	}
}
