using ZenreNor.PlatformServices.Client;
using ZenreNor.PlatformServices.Client.Utilities;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Extension methods for PSEncodedMessage.
	/// </summary>
	public static class PSEncodedMessageExtensions
	{
		/// <summary>
		/// Decodes this message and returns the data formatted in the clear.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="cryptoService">The crypto service to use for en/decryption</param> 
		/// <param name="key">The key to use for en/decryption</param>
		/// <param name="secret">The secret to use for verification.</param>
		/// <returns>The clear text data.</returns>
		public static byte[] Decode(this PSEncodedMessage message, ICryptoService cryptoService, ICryptographicKey key, byte[] secret)
		{
			// This forwards the arguments unchanged, with no checks of its own. Null handling and
			// failed verification are left to PSEncodedMessageUtilities.Decode.
			return PSEncodedMessageUtilities.Decode(message, cryptoService, key, secret);
		}
	}
}
