/*
 * Wraps the LZ4 service returned by the client CompressionServiceProvider. The service is looked
 * up once, in the constructor. Every Compress and Decompress overload passes its arguments
 * straight to that service and returns its result.
 */
using System;

using ZenreNor.PlatformServices.Component.Interface;
using ZenreNor.PlatformServices.Component.Interface.Compression;

using ZenreNor.PlatformServices.Client.Compression;

namespace ZenreNor.PlatformServices.Component.Android.Compression {

	[Obsolete("This class is obsolete and will be removed in the future. You do NOT need to use this anymore.")]
	public sealed class AndroidLZ4Compression : ILZ4Compression {
		private readonly ILZ4Compression _implementation;

		public AndroidLZ4Compression() {
			// Because the lookup happens only here, every call on this object reaches the same
			// service instance.
			_implementation = Client.Compression.CompressionServiceProvider.Instance.GetService<ILZ4Compression>();
		}

		public byte[] Compress(byte[] input) {
			return _implementation.Compress(input);
		}

		public byte[] Compress(byte[] input, int inputOffset, int inputLength, int passes) {
			return _implementation.Compress(input, inputOffset, inputLength, passes);
		}

		public byte[] Decompress(byte[] input) {
			return _implementation.Decompress(input);
		}

		public byte[] Decompress(byte[] input, int inputOffset, int inputLength) {
			return _implementation.Decompress(input, inputOffset, inputLength);
		}
	}
}
