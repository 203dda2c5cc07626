/*
 * Holds raw AES key bytes and an algorithm name. The bytes are kept by reference and exposed
 * inside the assembly through InternalBlob, and HasPrivateKey always reports true.
 */
using System.Runtime.CompilerServices;

using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Component.Android.Cryptography {
	public class AesKey : ICryptographicKey {

		private byte[] _data;
		private string _algorithm;

		public AesKey(byte[] data, string algorithm) {
			_data = data;
			_algorithm = algorithm;
		}

		public string Algorithm {
			get { return _algorithm; }
		}

		public bool HasPrivateKey {
			get { return true; }
		}

		internal byte[] InternalBlob {
			get { return _data; }
		}
	}
}
