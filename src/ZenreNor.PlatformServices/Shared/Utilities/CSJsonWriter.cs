using ZenreNor.PlatformServices.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Class to be used when serializing using json format
	/// </summary>
	public sealed class CSJsonWriter : IJsonWriter
	{
		/// <summary>
		/// Interface used for the data Writer
		/// </summary>
		public interface IJsonDataWriter
		{
			/// <summary>
			/// Write the data found in the parameter
			/// </summary>
			/// <param name="data">Data to write</param>
			void Write(string data);

			/// <summary>
			/// Flush the output.
			/// </summary>
			void Flush();
		}

		/// <summary>
		/// Class for writing to the Json file using a stream.
		/// </summary>
		internal sealed class StreamDataWriter : IJsonDataWriter, IDisposable
		{
			// Stream writing to
			Stream _s;

			// StreamWriter to output into the stream with.
			StreamWriter _sw;

			/// <summary>
			/// Constructor creating a StreamDataWriter, this is done to give the serializer output the stream
			/// rather than the complete output as a string.
			/// </summary>
			/// <param name="s">Stream to output serialization into.</param>
			public StreamDataWriter(Stream s)
			{
				this._s = s;
				// Uses a 1024-character buffer and leaveOpen set to true. Disposing this writer
				// therefore flushes the StreamWriter but leaves the caller's stream open.
				_sw = new System.IO.StreamWriter(s, PSEncodingHelper.UTF8, StreamWriterBufferSize, true);
			}

			/// <summary>
			/// Write method added to Complete the Interface
			/// </summary>
			/// <param name="data">Data to write</param>
			public void Write(string data)
			{
				_sw.Write(data);
			}

			/// <summary>
			/// Dispose the stream used.
			/// </summary>
			public void Dispose()
			{
				// Disposing the StreamWriter flushes buffered text into the stream. The stream
				// itself stays open because of the leaveOpen flag.
				_sw.Dispose();
			}

			void IJsonDataWriter.Flush()
			{
				_sw.Flush();
			}
		}

		/// <summary>
		/// Class for writing to the Json file using a string.
		/// </summary>
		internal sealed class StringDataWriter : IJsonDataWriter
		{
			// StringBuilder to append data to.
			StringBuilder _sb;

			/// <summary>
			/// Constructor for the StringDataWriter, this is done to give the serializer output of a simple string.
			/// </summary>
			public StringDataWriter()
			{
				this._sb = new StringBuilder();
			}

			/// <summary>
			/// The write method added 
			/// </summary>
			/// <param name="data">Data to write</param>
			public void Write(string data)
			{
				_sb.Append(data);
			}

			/// <summary>
			/// Complete the serializing and return the serialized data.
			/// </summary>
			/// <returns>The serialized data.</returns>
			internal string Complete()
			{
				// The builder is cleared after reading. A second call returns an empty string, and
				// later writes start fresh output.
				string temp = _sb.ToString();
				_sb.Clear();
				return temp;
			}

			/// <summary>
			/// All output is already in the builder, so there is nothing to flush.
			/// </summary>
			void IJsonDataWriter.Flush()
			{

			}
		}

		// Stream writer buffer size
		const int StreamWriterBufferSize = 1024;

		// Needs a separator
		bool _requireSeparator;

		// JsonSettings
		readonly CSJsonWriterSettings _settings;

		// Output stream
		IJsonDataWriter _output;

		/// <summary>
		/// Get a copy of the current settings for the CSJsonWriter.
		/// </summary>
		[Obsolete]
		public static CSJsonWriterSettings DefaultSettings
		{
			get
			{
				// Each read returns a fresh instance, not a shared default.
				return CSJsonWriterSettings.DefaultSettings;
			}
		}

		/// <summary>
		/// Serialize the input and output it to the stream using the setup found in settings, if none are provided
		/// default will be used.
		/// </summary>
		/// <typeparam name="T">The type to serialize.</typeparam>
		/// <param name="input">The data to serialize.</param>
		/// <param name="output">Output to serialize into.</param>
		/// <param name="settings">Settings for the serialization.</param>
		/// <param name="tupleNames">Tuple names to use if input is of the type of a tuple used for serialization.</param>
		[Obsolete]
		public static void Serialize<T>(T input, Stream output, CSJsonWriterSettings settings = null, string[] tupleNames = null)
		{
			// Disposing the data writer at the end of the using block flushes the text into the
			// stream before returning. The stream is left open for the caller.
			using (StreamDataWriter str = new StreamDataWriter(output))
			{
				CSJsonSerializer.Serialize(input, new CSJsonWriter(str, settings), null, tupleNames);
			}
		}

		/// <summary>
		/// Serialize the input and output it to a string using the settings found in settings, if none are provided default 
		/// will be used.
		/// </summary>
		/// <typeparam name="T">The type to serialize.</typeparam>
		/// <param name="input">The data to serialize.</param>
		/// <param name="settings">Settings to be used for the serialization.</param>
		/// <param name="tupleNames">Tuple names to use if input is of the type of a tuple used for serialization.</param>
		/// <returns>String containing the serialized data.</returns>
		[Obsolete]
		public static string Serialize<T>(T input, CSJsonWriterSettings settings = null, string[] tupleNames = null)
		{
			// The text exists only in the builder until Complete returns it after serialization
			// finishes.
			StringDataWriter str = new StringDataWriter();
			CSJsonSerializer.Serialize(input, new CSJsonWriter(str, settings), null, tupleNames);
			return str.Complete();
		}

		/// <summary>
		/// Serialize the provided type to the stream.
		/// </summary>
		/// <param name="input">The data to serialize.</param>
		/// <param name="inputType">The type to serialize the data into.</param>
		/// <param name="output">Output to serialize into.</param>
		/// <param name="settings">Settings to be used for the serialization.</param>
		/// <param name="tupleNames">Tuple names to use if input is of the type of a tuple used for serialization.</param>
		[Obsolete]
		public static void Serialize(object input, Type inputType, Stream output, CSJsonWriterSettings settings = null, string[] tupleNames = null)
		{
			// Same stream handling as the generic overload: the text is flushed on dispose and the
			// stream is left open.
			using (StreamDataWriter str = new StreamDataWriter(output))
			{
				CSJsonSerializer.Serialize(input, inputType, new CSJsonWriter(str, settings), null, tupleNames);
			}
		}

		/// <summary>
		/// Serialize the input into the provided type using the provided settings.
		/// </summary>
		/// <param name="input">The data to serialize.</param>
		/// <param name="inputType">The type to serialize the data into.</param>
		/// <param name="settings">Settings to be used for the serialization.</param>
		/// <param name="tupleNames">Tuple names to use if input is of the type of a tuple used for serialization.</param>
		/// <returns>String containing the serialized data.</returns>
		[Obsolete]
		public static string Serialize(object input, Type inputType, CSJsonWriterSettings settings = null, string[] tupleNames = null)
		{
			StringDataWriter str = new StringDataWriter();
			CSJsonSerializer.Serialize(input, inputType, new CSJsonWriter(str, settings), null, tupleNames);
			return str.Complete();
		}

		/// <summary>
		/// Serialize special data into an output stream as an object.
		/// </summary>
		/// <param name="objectData">Data to serialize</param>
		/// <param name="output">Output stream</param>
		/// <param name="settings">Settings to use</param>
		[Obsolete]
		public static void SerializeAsObject(IEnumerable<CSJsonWriterProperty> objectData, Stream output, CSJsonWriterSettings settings = null)
		{
			using (StreamDataWriter str = new StreamDataWriter(output))
			{
				CSJsonSerializer.SerializeAsObject(objectData, new CSJsonWriter(str, settings), null);
			}
		}

		/// <summary>
		/// Serialize special data into an output stream and return the serialized data as a string.
		/// </summary>
		/// <param name="objectData">Data to serialize</param>
		/// <param name="settings">Settings to use</param>
		/// <returns>Serialized data in Json stored in a string</returns>
		[Obsolete]
		public static string SerializeAsObject(IEnumerable<CSJsonWriterProperty> objectData, CSJsonWriterSettings settings = null)
		{
			StringDataWriter str = new StringDataWriter();
			CSJsonSerializer.SerializeAsObject(objectData, new CSJsonWriter(str, settings), null);
			return str.Complete();
		}

		/// <summary>
		/// Creates an instance of the CSJsonWriter class.
		/// </summary>
		/// <param name="writer">Datawriter used for writing the Json serialization.</param>
		/// <param name="writerSettings">Setup for the JsonSerializer used.</param>
		public CSJsonWriter(IJsonDataWriter writer, CSJsonWriterSettings writerSettings = null)
		{
			this._output = writer;
			// Null settings fall back to a new default instance: KeepSpecified handling,
			// unspecified times assumed local, and no time zone. Given settings are kept by
			// reference, so later changes to them affect this writer.
			this._settings = writerSettings != null ? writerSettings : CSJsonWriterSettings.DefaultSettings;
		}

		/// <summary>
		/// Output a base64 value to the Json stream
		/// </summary>
		/// <param name="data">The data to encode into base64</param>
		public void WriteBase64Value(byte[] data)
		{
			// Every value write follows the same rule. It emits a comma when a value or closed
			// container came before, then sets the flag so the next item is separated. Example:
			// two numbers in an array give [1,2].
			if(_requireSeparator)
			{
				_output.Write(",");
			}
			// Base64 output contains only letters, digits, '+', '/' and '=', so it can be quoted
			// without JSON escaping. A null array makes Convert throw.
			_output.Write("\"" + Convert.ToBase64String(data) + "\"");
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a boolean value to the Json stream
		/// </summary>
		/// <param name="boolValue">Value to output</param>
		public void WriteBooleanValue(bool boolValue)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			_output.Write(boolValue ? "true" : "false");
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a dateTime value to the Json stream
		/// </summary>
		/// <param name="dateTime">Value to output</param>
		public void WriteDateTimeValue(DateTime dateTime)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			// The date is converted according to the settings before formatting, so the same value
			// can be written differently depending on TimeZone and the handling modes.
			_output.Write("\"" + GetDateTimeString(dateTime, _settings) + "\"");
			_requireSeparator = true;
		}

		/// <summary>
		/// Output the array end symbol of the Json stream
		/// </summary>
		public void WriteEndArray()
		{
			// No comma is written before a closing bracket. Setting the flag gives a following
			// sibling its comma, as in [[1],[2]].
			_output.Write("]");
			_requireSeparator = true;
		}

		/// <summary>
		/// Output the object end symbol of the Json stream
		/// </summary>
		public void WriteEndObject()
		{
			// Same as the array end: no comma before '}', and a following sibling gets one.
			_output.Write("}");
			_requireSeparator = true;
		}

		/// <summary>
		/// Output an enum value to the Json stream
		/// </summary>
		/// <param name="enumType">Type of enum</param>
		/// <param name="enumValue">Value to output</param>
		public void WriteEnumValue(Type enumType, Enum enumValue)
		{
			// Looks up the underlying type and flags information on each call. Callers that
			// already have them can use the longer overload to skip the lookup.
			var (valueType, isFlagsEnum) = CSJsonSerializer.GetEnumInformation(enumType);
			WriteEnumValue(enumType, valueType, isFlagsEnum, enumValue);
		}

		/// <summary>
		/// Output an enum value to the Json stream
		/// </summary>
		/// <param name="enumType">Type of enum</param>
		/// <param name="valueType">Type of the value</param>
		/// <param name="isFlagsEnum">True if it is a flags enum</param>
		/// <param name="enumValue">Value to output</param>
		public void WriteEnumValue(Type enumType, Type valueType, bool isFlagsEnum, Enum enumValue)
		{
			if (isFlagsEnum == false)
			{
				// Enum.GetName returns null for a value that matches no named member.
				var text = Enum.GetName(enumType, enumValue);
				if (_requireSeparator)
				{
					_output.Write(",");
				}
				_output.Write(CommonUtility.JavaScriptStringEncode(text, true));
				_requireSeparator = true;
			}
			else
			{
				// A flags value is written as one string of member names joined by ", ". For
				// example, a value made of members A and B gives "A, B".
				var text = String.Join(", ", CommonUtility.GetUniqueFlags(enumValue).Select(x => Enum.GetName(enumType, x)));
				if (_requireSeparator)
				{
					_output.Write(",");
				}
				_output.Write(CommonUtility.JavaScriptStringEncode(text, true));
				_requireSeparator = true;
			}
		}

		/// <summary>
		/// Output an enum value to the Json stream
		/// </summary>
		/// <param name="enumValue">Value to output</param>
		void IJsonWriter.WriteEnumValue<T>(T enumValue)
		{
			// typeof(T) is the static type argument, so the enum information comes from T and not
			// from the runtime value.
			var enumType = typeof(T);
			var (valueType, isFlagsEnum) = CSJsonSerializer.GetEnumInformation(enumType);
			WriteEnumValue(enumType, valueType, isFlagsEnum, (Enum)(object)enumValue);
		}

		/// <summary>
		/// Output a Guid value to the Json stream
		/// </summary>
		/// <param name="guid">Value to output</param>
		public void WriteGuidValue(Guid guid)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			// Format "D" gives 32 hex digits in groups of 8-4-4-4-12, joined by hyphens, with no
			// braces.
			_output.Write("\"" + guid.ToString("D") + "\"");
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a null value to the Json stream
		/// </summary>
		public void WriteNullValue()
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			_output.Write("null");
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(byte number)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			// The invariant culture makes the minus sign always '-', whatever the culture of the
			// machine. The same applies to every integer overload below.
			_output.Write(number.ToString(CultureInfo.InvariantCulture));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(sbyte number)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			_output.Write(number.ToString(CultureInfo.InvariantCulture));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(short number)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			_output.Write(number.ToString(CultureInfo.InvariantCulture));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(ushort number)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			_output.Write(number.ToString(CultureInfo.InvariantCulture));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(int number)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			_output.Write(number.ToString(CultureInfo.InvariantCulture));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(uint number)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			_output.Write(number.ToString(CultureInfo.InvariantCulture));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(long number)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			_output.Write(number.ToString(CultureInfo.InvariantCulture));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(ulong number)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			_output.Write(number.ToString(CultureInfo.InvariantCulture));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(float number)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			// "R" gives a form that reads back to the same float. EnsureDecimal then adds ".0" to
			// whole results: 3 becomes 3.0, and 1E+20 becomes 1.0E+20.
			_output.Write(EnsureDecimal(number.ToString("R", CultureInfo.InvariantCulture)));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(double number)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			// Same formatting as the float overload: 0.5 stays 0.5, and -2 becomes -2.0.
			_output.Write(EnsureDecimal(number.ToString("R", CultureInfo.InvariantCulture)));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(decimal number)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			// Decimal keeps the trailing zeros of its scale. 1.50m writes 1.50, while 5m writes 5
			// and then gets ".0" added.
			_output.Write(EnsureDecimal(number.ToString(CultureInfo.InvariantCulture)));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(IntPtr number)
		{
			// The conversion follows the pointer width of the running process so the full value is
			// written. On 64 bits, ToInt32 would throw for values outside the int range. Any other
			// width throws NotSupportedException.
			if (IntPtr.Size == 4)
			{
				if (_requireSeparator)
				{
					_output.Write(",");
				}
				_output.Write(number.ToInt32().ToString(CultureInfo.InvariantCulture));
				_requireSeparator = true;
			}
			else if (IntPtr.Size == 8)
			{
				if (_requireSeparator)
				{
					_output.Write(",");
				}
				_output.Write(number.ToInt64().ToString(CultureInfo.InvariantCulture));
				_requireSeparator = true;
			}
			else
			{
				throw new NotSupportedException(IntPtr.Size.ToString());
			}
		}

		/// <summary>
		/// Output a number value to the Json stream
		/// </summary>
		/// <param name="number">Value to output</param>
		public void WriteNumberValue(UIntPtr number)
		{
			// Same width rule as the IntPtr overload, using the unsigned conversions.
			if (UIntPtr.Size == 4)
			{
				if (_requireSeparator)
				{
					_output.Write(",");
				}
				_output.Write(number.ToUInt32().ToString(CultureInfo.InvariantCulture));
				_requireSeparator = true;
			}
			else if (UIntPtr.Size == 8)
			{
				if (_requireSeparator)
				{
					_output.Write(",");
				}
				_output.Write(number.ToUInt64().ToString(CultureInfo.InvariantCulture));
				_requireSeparator = true;
			}
			else
			{
				throw new NotSupportedException(UIntPtr.Size.ToString());
			}
		}

		/// <summary>
		/// Output a property to the Json stream
		/// </summary>
		/// <param name="propertyName">Name of the property</param>
		public void WritePropertyName(string propertyName)
		{
			if(_requireSeparator)
			{
				_output.Write(",");
			}
			// The flag is cleared so the property's value follows the colon directly, as in "a":1
			// and not "a":,1.
			_output.Write(CommonUtility.JavaScriptStringEncode(propertyName, true) + ":");
			_requireSeparator = false;
		}

		/// <summary>
		/// Output the array start symbol of the Json stream
		/// </summary>
		public void WriteStartArray()
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			_output.Write("[");
			// Cleared so the first element gets no leading comma. WriteEndArray sets the flag
			// again.
			_requireSeparator = false;
		}

		/// <summary>
		/// Output the object start symbol of the Json stream
		/// </summary>
		public void WriteStartObject()
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			_output.Write("{");
			// Cleared so the first property name gets no leading comma.
			_requireSeparator = false;
		}

		/// <summary>
		/// Output a string value to the Json stream
		/// </summary>
		/// <param name="value">Value to output</param>
		public void WriteStringValue(string value)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			_output.Write(CommonUtility.JavaScriptStringEncode(value, true));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a TimeSpan value to the Json stream
		/// </summary>
		/// <param name="dateTime">Value to output</param>
		public void WriteTimeSpanValue(TimeSpan dateTime)
		{
			if (_requireSeparator)
			{
				_output.Write(",");
			}
			// A TimeSpan is written as a bare tick count of 100 ns units, so one second writes
			// 10000000 and not a time string.
			_output.Write(dateTime.Ticks.ToString(CultureInfo.InvariantCulture));
			_requireSeparator = true;
		}

		/// <summary>
		/// Output a Uri value to the Json stream.
		/// </summary>
		/// <param name="uri">Value to output</param>
		public void WriteUriValue(Uri uri)
		{
			// WriteNullValue handles the separator itself, so the method returns early and does
			// not check for a comma twice.
			if (uri == null)
			{
				WriteNullValue();
				return;
			}

			if (_requireSeparator)
			{
				_output.Write(",");
			}
			// OriginalString keeps the text as it was given, so relative URIs are written as
			// created and not in normalized form.
			_output.Write(CommonUtility.JavaScriptStringEncode(uri.OriginalString, true));
			_requireSeparator = true;
		}

		/// <summary>
		/// Encode the property name.
		/// </summary>
		/// <param name="propertyName">Value to encode</param>
		/// <returns>Encoded value</returns>
		public string EncodePropertyName(string propertyName)
		{
			// Returns the encoded name without writing it and leaves the separator flag unchanged.
			return CommonUtility.JavaScriptStringEncode(propertyName, true);
		}

		/// <summary>
		/// Get a json formatted string from a DateTime.
		/// </summary>
		/// <param name="value">DateTime value</param>
		/// <param name="settings">Settings</param>
		/// <returns>DateTime string</returns>
		static string GetDateTimeString(DateTime value, CSJsonWriterSettings settings)
		{
			// The value is normalized by the settings first. A kind still Unspecified afterwards
			// is formatted as Local.
			value = value.EnsureDateTime(settings.TimeZone, settings.DateTimeHandling, settings.UnspecifiedDateTimeHandling);
			// The formatter fills this buffer and returns the number of characters written. Only
			// that many are kept.
			char[] chars = new char[64];
			int pos = JsonDateTimeUtility.WriteIsoDateTimeString(chars, 0, value, settings.TimeZone,
				value.Kind == DateTimeKind.Unspecified ? DateTimeKind.Local : value.Kind, settings.SkipDateTimeOffset);
			return new string(chars.Take(pos).ToArray());
		}

		/// <summary>
		/// Ensure we have a decimal included even if the value is '0.0'.
		/// </summary>
		/// <param name="input">Input value</param>
		/// <returns>String containing the number</returns>
		static string EnsureDecimal(string input)
		{
#pragma warning disable CA1307 // Specify StringComparison
			// IndexOf(char) compares ordinally. A number without a '.' gets ".0" before the
			// exponent when there is one, otherwise at the end: "42" becomes "42.0", "1E+20"
			// becomes "1.0E+20", and "2.5" is unchanged.
			var position = input.IndexOf('.');
			if (position < 0)
			{
				int eposition = input.IndexOf('e');
				if (eposition < 0)
				{
					eposition = input.IndexOf('E');
				}
				if (eposition < 0)
				{
					input += ".0";
				}
				else
				{
					input = input.Insert(eposition, ".0");
				}
			}
			return input;
#pragma warning restore CA1307 // Specify StringComparison
		}

		/// <summary>
		/// Write a raw string directly to the output.
		/// </summary>
		/// <param name="raw">Raw string</param>
		void IJsonWriter.WriteRaw(string raw)
		{
			WriteRawInternal(raw);
		}

		/// <summary>
		/// Write raw data
		/// </summary>
		/// <param name="raw">Raw data</param>
		void WriteRawInternal(string raw)
		{
			// Raw text bypasses the separator flag: no comma is added and the flag is not changed,
			// so the caller places any comma that raw values need.
			_output.Write(raw);
		}

		/// <summary>
		/// The current writer session is completed.
		/// </summary>
		void IJsonWriter.Flush()
		{
			_output.Flush();
		}

		/// <summary>
		/// The current writer session is completed.
		/// </summary>
		ValueTask IJsonWriter.FlushAsync()
		{
			((IJsonWriter)this).Flush();
			// The flush above has already run synchronously, so a completed ValueTask is returned.
			return new ValueTask();
		}

		/// <summary>
		/// Writer raw data
		/// </summary>
		/// <param name="raw">Raw data</param>
		ValueTask IJsonWriter.WriteRawAsync(string raw)
		{
			// The write is synchronous, and the returned ValueTask is already completed.
			WriteRawInternal(raw);
			return new ValueTask();
		}
	}
}
