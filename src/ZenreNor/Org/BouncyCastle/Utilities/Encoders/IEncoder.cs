/*
 * Contract for encoders that write encoded or decoded bytes to a stream and return an int.
 */
using System.IO;

namespace Org.BouncyCastle.Utilities.Encoders
{
	public interface IEncoder
	{
		int Encode(byte[] data, int off, int length, Stream outStream);
		int Decode(byte[] data, int off, int length, Stream outStream);
		int DecodeString(string data, Stream outStream);
	}
}
