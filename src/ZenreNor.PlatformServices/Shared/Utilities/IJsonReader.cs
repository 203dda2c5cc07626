/*
 * Pull-style JSON reader. TokenType holds the current token and Depth holds the nesting level.
 * Read moves forward and returns the token kind, and the typed Get methods read a value from the
 * reader. Most moves have a ValueTask async twin.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public interface IJsonReader
	{
		CSJsonReaderTokenType TokenType { get; }
		int Depth { get; }

		CSJsonReaderTokenType Read();
		/// <summary>
		/// This overload takes a callback that gets each token kind and returns a bool; the async
		/// version takes a callback that returns ValueTask&lt;bool&gt;.
		/// </summary>
		CSJsonReaderTokenType Read(Func<CSJsonReaderTokenType, bool> callback);
		void Skip();
		string ReadRaw();

		ValueTask<CSJsonReaderTokenType> ReadAsync();
		ValueTask<CSJsonReaderTokenType> ReadAsync(Func<CSJsonReaderTokenType, ValueTask<bool>> callback);
		ValueTask SkipAsync();
		ValueTask<string> ReadRawAsync();

		/// <summary>
		/// ResetReaderPositionForVisitor takes a token kind, and Unwind takes no arguments; neither
		/// returns a value.
		/// </summary>
		void ResetReaderPositionForVisitor(CSJsonReaderTokenType tokenType);
		void Unwind();

		/// <summary>
		/// Each Get method returns one .NET type, from integers and floating point through Guid,
		/// Base64 bytes and enums. The enum form comes as a Type-based overload and as a generic
		/// one limited to struct enums.
		/// </summary>
		int GetInt32Value();
		uint GetUInt32Value();
		long GetInt64Value();
		ulong GetUInt64Value();
		float GetSingleValue();
		double GetDoubleValue();
		decimal GetDecimalValue();
		string GetStringValue();
		bool GetBooleanValue();
		DateTime GetDateTimeValue();
		TimeSpan GetTimeSpanValue();
		Uri GetUriValue();
		Guid GetGuidValue();
		byte[] GetBase64Value();
		Enum GetEnumValue(Type enumType);
		T GetEnumValue<T>() where T : struct, Enum;
	}
}
