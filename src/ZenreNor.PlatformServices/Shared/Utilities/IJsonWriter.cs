/*
 * Token-level JSON writer. Callers open and close objects and arrays, write property names, and
 * write values through typed methods. Write and Flush have ValueTask twins only for raw text.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public interface IJsonWriter
	{
		/// <summary>
		/// Start and end calls come in pairs for objects and arrays; WritePropertyName names the
		/// value that follows it inside an object.
		/// </summary>
		void WriteStartObject();
		void WriteEndObject();
		void WriteStartArray();
		void WriteEndArray();
		void WritePropertyName(string propertyName);

		/// <summary>
		/// Each method writes a value of one .NET type, and WriteNullValue writes JSON null.
		/// </summary>
		void WriteDateTimeValue(DateTime dateTime);
		void WriteTimeSpanValue(TimeSpan dateTime);
		void WriteBase64Value(byte[] data);
		void WriteGuidValue(Guid guid);
		void WriteUriValue(Uri uri);
		void WriteBooleanValue(bool boolValue);
		void WriteNullValue();

		/// <summary>
		/// There are three enum overloads. The third takes the underlying value type and a flag
		/// telling whether the enum is a flags enum, so the caller supplies what the first two take
		/// from enumType or T.
		/// </summary>
		void WriteEnumValue(Type enumType, Enum enumValue);
		void WriteEnumValue<T>(T enumValue) where T : struct, Enum;
		void WriteEnumValue(Type enumType, Type valueType, bool isFlagsEnum, Enum enumValue);

		/// <summary>
		/// Each numeric type, including nint and nuint, has its own overload.
		/// </summary>
		void WriteNumberValue(byte number);
		void WriteNumberValue(sbyte number);
		void WriteNumberValue(short number);
		void WriteNumberValue(ushort number);
		void WriteNumberValue(int number);
		void WriteNumberValue(uint number);
		void WriteNumberValue(long number);
		void WriteNumberValue(ulong number);
		void WriteNumberValue(float number);
		void WriteNumberValue(double number);
		void WriteNumberValue(decimal number);
		void WriteNumberValue(nint number);
		void WriteNumberValue(nuint number);

		void WriteStringValue(string value);
		/// <summary>
		/// EncodePropertyName returns the encoded form of a name as a string and writes nothing.
		/// </summary>
		string EncodePropertyName(string propertyName);

		/// <summary>
		/// WriteRaw passes text through as given, with no encoding done by this interface.
		/// </summary>
		void WriteRaw(string raw);
		ValueTask WriteRawAsync(string raw);

		/// <summary>
		/// Flush and FlushAsync push buffered output to the target.
		/// </summary>
		void Flush();
		ValueTask FlushAsync();
	}
}
