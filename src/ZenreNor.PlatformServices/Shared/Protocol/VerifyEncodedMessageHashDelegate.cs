namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Delegate to verify whether or not the hash of an encoded message is signed by a certain signature.
	/// </summary>
	public delegate bool VerifyEncodedMessageHashDelegate(byte[] hash, byte[] signature);
}
