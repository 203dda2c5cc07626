/*
 * Forwards every JSON writer call unchanged to an inner writer, so the output is exactly what that
 * writer would produce, while tying the lifetime of a separate disposable object to this wrapper.
 * Apart from the two references set in the constructor, the wrapper keeps no state of its own.
 * Separator tracking, encoding and buffering all stay with the inner writer. Dispose touches only
 * the attached object and never the inner writer.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Json writer that forwards all calls to another writer and disposes an attached object when disposed.
	/// </summary>
	internal sealed class JsonWriterWrapper : IJsonWriter, IDisposable
	{
		// Writer all calls are forwarded to
		readonly IJsonWriter _writer;

		// Object disposed together with this wrapper
		readonly IDisposable _disposable;

		/// <summary>
		/// Creates an instance of the JsonWriterWrapper class.
		/// </summary>
		/// <param name="writer">Writer to forward the calls to</param>
		/// <param name="disposable">Object to dispose together with the wrapper</param>
		public JsonWriterWrapper(IJsonWriter writer, IDisposable disposable)
		{
			// Neither argument is checked for null: a null writer fails on the first forwarded
			// call, and a null disposable fails only when Dispose is called.
			_writer = writer;
			_disposable = disposable;
		}

		/// <summary>
		/// Dispose the attached object.
		/// </summary>
		public void Dispose()
		{
			// The inner writer is neither flushed nor disposed here, so output still pending in it
			// is not flushed by this call; use Flush or FlushAsync first when that output matters.
			_disposable.Dispose();
		}

		/// <summary>
		/// Each member from here down calls the same member on the inner writer and returns its
		/// result, so rules such as comma insertion between values belong entirely to the inner
		/// writer.
		/// </summary>
		public void WriteBase64Value(byte[] data)
		{
			_writer.WriteBase64Value(data);
		}

		public void WriteBooleanValue(bool boolValue)
		{
			_writer.WriteBooleanValue(boolValue);
		}

		public void WriteDateTimeValue(DateTime dateTime)
		{
			_writer.WriteDateTimeValue(dateTime);
		}

		public void WriteEndArray()
		{
			_writer.WriteEndArray();
		}

		public void WriteEndObject()
		{
			_writer.WriteEndObject();
		}

		public void WriteEnumValue(Type enumType, Enum enumValue)
		{
			_writer.WriteEnumValue(enumType, enumValue);
		}

		public void WriteEnumValue(Type enumType, Type valueType, bool isFlagsEnum, Enum enumValue)
		{
			_writer.WriteEnumValue(enumType, valueType, isFlagsEnum, enumValue);
		}

		public void WriteGuidValue(Guid guid)
		{
			_writer.WriteGuidValue(guid);
		}

		public void WriteNullValue()
		{
			_writer.WriteNullValue();
		}

		public void WriteNumberValue(byte number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WriteNumberValue(sbyte number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WriteNumberValue(short number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WriteNumberValue(ushort number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WriteNumberValue(int number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WriteNumberValue(uint number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WriteNumberValue(long number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WriteNumberValue(ulong number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WriteNumberValue(float number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WriteNumberValue(double number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WriteNumberValue(decimal number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WriteNumberValue(IntPtr number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WriteNumberValue(UIntPtr number)
		{
			_writer.WriteNumberValue(number);
		}

		public void WritePropertyName(string propertyName)
		{
			_writer.WritePropertyName(propertyName);
		}

		/// <summary>
		/// When the inner writer is a CSJsonWriter, raw text goes out with no comma and leaves its
		/// separator state unchanged.
		/// </summary>
		public void WriteRaw(string raw)
		{
			_writer.WriteRaw(raw);
		}

		public void WriteStartArray()
		{
			_writer.WriteStartArray();
		}

		public void WriteStartObject()
		{
			_writer.WriteStartObject();
		}

		public void WriteStringValue(string value)
		{
			_writer.WriteStringValue(value);
		}

		public void WriteTimeSpanValue(TimeSpan dateTime)
		{
			_writer.WriteTimeSpanValue(dateTime);
		}

		public void WriteUriValue(Uri uri)
		{
			_writer.WriteUriValue(uri);
		}

		public string EncodePropertyName(string propertyName)
		{
			return _writer.EncodePropertyName(propertyName);
		}

		public void Flush()
		{
			_writer.Flush();
		}

		public ValueTask FlushAsync()
		{
			// The inner ValueTask is returned as is rather than awaited, so its completion and any
			// exception reach the caller directly.
			return _writer.FlushAsync();
		}

		public ValueTask WriteRawAsync(string raw)
		{
			return _writer.WriteRawAsync(raw);
		}

		void IJsonWriter.WriteEnumValue<T>(T enumValue)
		{
			// The same type argument is passed on, so the inner writer takes the enum type from T.
			_writer.WriteEnumValue<T>(enumValue);
		}
	}
}
