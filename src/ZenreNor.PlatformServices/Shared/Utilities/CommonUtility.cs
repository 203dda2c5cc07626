using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Xml;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Small helpers shared by the protocol, the serializer and the client: type names for messages,
	/// timestamps, enum flags and parsing, JSON string encoding, XML copying and date arithmetic.
	/// </summary>
	public static class CommonUtility
	{
		private static readonly DateTime UnixEpoch = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );

		/// <summary>
		/// Makes all writes before this call visible to other threads before any write after it, so
		/// a new container is complete before the reference that publishes it.
		/// </summary>
		public static void MemoryBarrier()
		{
			Interlocked.MemoryBarrier();
		}

		/// <summary>
		/// Returns the short name of a type; a generic type is written with its arguments, e.g.
		/// "List&lt;String&gt;" instead of "List`1".
		/// </summary>
		public static string GetTypeName( this Type type )
		{
			if( type == null )
				return "null";
			if( !type.IsGenericType )
				return type.Name;

			var name = type.Name;
			var tick = name.IndexOf( '`' );
			var sb = new StringBuilder( tick < 0 ? name : name.Substring( 0, tick ) );
			sb.Append( '<' );
			var arguments = type.GetGenericArguments();
			for( int i = 0; i < arguments.Length; i++ )
			{
				if( i > 0 )
					sb.Append( ", " );
				sb.Append( type.IsGenericTypeDefinition ? arguments[i].Name : GetTypeName( arguments[i] ) );
			}
			sb.Append( '>' );
			return sb.ToString();
		}

		/// <summary>
		/// Converts a timestamp in seconds since 1970-01-01 UTC (as carried by token references) to
		/// a UTC date and time.
		/// </summary>
		public static DateTime GetDateTimeFromTimestamp( long timestamp )
		{
			return UnixEpoch.AddSeconds( timestamp );
		}

		/// <summary>
		/// Encodes a string for a JSON (JavaScript) string literal: quotes, backslashes and control
		/// characters are escaped. Null gives an empty string. With <paramref name="addDoubleQuotes"/>
		/// the result is enclosed in double quotes.
		/// </summary>
		public static string JavaScriptStringEncode( string value, bool addDoubleQuotes )
		{
			var sb = new StringBuilder( ( value?.Length ?? 0 ) + 2 );
			if( addDoubleQuotes )
				sb.Append( '"' );
			if( value != null )
			{
				foreach( var c in value )
				{
					switch( c )
					{
						case '"': sb.Append( "\\\"" ); break;
						case '\\': sb.Append( "\\\\" ); break;
						case '\b': sb.Append( "\\b" ); break;
						case '\f': sb.Append( "\\f" ); break;
						case '\n': sb.Append( "\\n" ); break;
						case '\r': sb.Append( "\\r" ); break;
						case '\t': sb.Append( "\\t" ); break;
						default:
							// Other control characters, and the line and paragraph separators that
							// end a JavaScript line, are written as \uXXXX.
							if( c < ' ' || c == '\u2028' || c == '\u2029' )
								sb.Append( "\\u" ).Append( ( (int)c ).ToString( "x4", CultureInfo.InvariantCulture ) );
							else
								sb.Append( c );
							break;
					}
				}
			}
			if( addDoubleQuotes )
				sb.Append( '"' );
			return sb.ToString();
		}

		/// <summary>
		/// Returns the single-bit members of a flags enum that are set in <paramref name="value"/>, in
		/// declaration order; a zero value gives itself, so its name (e.g. "None") is kept.
		/// </summary>
		public static IEnumerable<Enum> GetUniqueFlags( Enum value )
		{
			var bits = Convert.ToUInt64( value, CultureInfo.InvariantCulture );
			if( bits == 0 )
			{
				yield return value;
				yield break;
			}

			foreach( Enum flag in Enum.GetValues( value.GetType() ) )
			{
				var flagBits = Convert.ToUInt64( flag, CultureInfo.InvariantCulture );
				// Only members with exactly one bit set are unique flags; combined members are
				// skipped so their parts are not named twice.
				if( flagBits != 0 && ( flagBits & ( flagBits - 1 ) ) == 0 && ( bits & flagBits ) == flagBits )
					yield return flag;
			}
		}

		/// <summary>
		/// Parses a member name (or a comma separated list of names, or a number) of the given enum
		/// type; false when the text names no member.
		/// </summary>
		public static bool TryParseEnum( Type enumType, string value, bool ignoreCase, out Enum result )
		{
			result = null;
			if( string.IsNullOrWhiteSpace( value ) )
				return false;
			try
			{
				result = (Enum)Enum.Parse( enumType, value, ignoreCase );
				return true;
			}
			catch( ArgumentException )
			{
				return false;
			}
			catch( OverflowException )
			{
				return false;
			}
		}

		/// <summary>
		/// Parses a member name (or a comma separated list of names, or a number) of enum
		/// <typeparamref name="T"/>; false when the text names no member.
		/// </summary>
		public static bool TryParseEnum<T>( string value, bool ignoreCase, out T result ) where T : struct
		{
			return Enum.TryParse( value, ignoreCase, out result );
		}

		/// <summary>
		/// Formats a byte count for logging, e.g. "512 B", "1.5 KB", "12.25 MB".
		/// </summary>
		public static string BytesToString( long byteCount )
		{
			string[] units = { "B", "KB", "MB", "GB", "TB" };
			double size = byteCount;
			int unit = 0;
			while( Math.Abs( size ) >= 1024 && unit < units.Length - 1 )
			{
				size /= 1024;
				unit++;
			}
			return size.ToString( "0.##", CultureInfo.InvariantCulture ) + " " + units[unit];
		}

		/// <summary>
		/// Copies the whole document from <paramref name="reader"/> to <paramref name="writer"/>,
		/// including default attributes.
		/// </summary>
		public static void CopyXml( XmlReader reader, XmlWriter writer )
		{
			// From the initial state WriteNode copies every node up to the end of the document.
			writer.WriteNode( reader, true );
		}

		/// <summary>
		/// Gives <paramref name="value"/> the kind asked for: an unspecified time is first taken as
		/// UTC or local as <paramref name="unspecifiedHandling"/> says, then converted to UTC or local
		/// time, or kept as it is for <see cref="DateTimeHandling.KeepSpecified"/>.
		/// </summary>
		public static DateTime EnsureDateTime( DateTime value, DateTimeHandling handling, UnspecifiedDateTimeHandling unspecifiedHandling )
		{
			return EnsureDateTime( value, null, handling, unspecifiedHandling );
		}

		/// <summary>
		/// As <see cref="EnsureDateTime(DateTime, DateTimeHandling, UnspecifiedDateTimeHandling)"/>,
		/// with "local" meaning <paramref name="timeZone"/>; null means the machine's time zone. A
		/// time converted to another zone than the machine's has kind Unspecified.
		/// </summary>
		public static DateTime EnsureDateTime( this DateTime value, TimeZoneInfo timeZone, DateTimeHandling handling, UnspecifiedDateTimeHandling unspecifiedHandling )
		{
			bool machineZone = timeZone == null || timeZone.Id == TimeZoneInfo.Local.Id;
			if( value.Kind == DateTimeKind.Unspecified )
			{
				if( unspecifiedHandling == UnspecifiedDateTimeHandling.AssumeUtc )
					value = DateTime.SpecifyKind( value, DateTimeKind.Utc );
				else if( machineZone )
					value = DateTime.SpecifyKind( value, DateTimeKind.Local );
				else if( handling == DateTimeHandling.KeepSpecified )
					return value;
				else
					value = TimeZoneInfo.ConvertTimeToUtc( value, timeZone );
			}

			switch( handling )
			{
				case DateTimeHandling.Utc:
					return value.ToUniversalTime();
				case DateTimeHandling.Local:
					return machineZone ? value.ToLocalTime() : TimeZoneInfo.ConvertTimeFromUtc( value.ToUniversalTime(), timeZone );
				default:
					return value;
			}
		}

		/// <summary>
		/// Adds <paramref name="span"/> to <paramref name="value"/>, stopping at
		/// <see cref="DateTime.MinValue"/> and <see cref="DateTime.MaxValue"/> instead of throwing.
		/// </summary>
		public static DateTime AddToDateTime( DateTime value, TimeSpan span )
		{
			if( span.Ticks > 0 && DateTime.MaxValue.Ticks - value.Ticks < span.Ticks )
				return DateTime.SpecifyKind( DateTime.MaxValue, value.Kind );
			if( span.Ticks < 0 && value.Ticks - DateTime.MinValue.Ticks < -span.Ticks )
				return DateTime.SpecifyKind( DateTime.MinValue, value.Kind );
			return value.Add( span );
		}

		/// <summary>
		/// Subtracts <paramref name="span"/> from <paramref name="value"/>, stopping at
		/// <see cref="DateTime.MinValue"/> and <see cref="DateTime.MaxValue"/> instead of throwing.
		/// </summary>
		public static DateTime SubtractFromDateTime( DateTime value, TimeSpan span )
		{
			return AddToDateTime( value, span.Negate() );
		}
	}
}
