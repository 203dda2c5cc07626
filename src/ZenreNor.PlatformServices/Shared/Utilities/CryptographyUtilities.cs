using System;
using System.Globalization;
using System.Text;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Byte array helpers for keys, tokens and thumbprints: hexadecimal text in both directions
	/// and comparison.
	/// </summary>
	public static class CryptographyUtilities
	{
		/// <summary>
		/// Writes the bytes as hexadecimal text without separators, two digits per byte, in upper
		/// case unless <paramref name="toLowerCase"/> is set. Null gives null.
		/// </summary>
		public static string GetHexadecimalString( this byte[] data, bool toLowerCase = false )
		{
			if( data == null )
				return null;
			var format = toLowerCase ? "x2" : "X2";
			var sb = new StringBuilder( data.Length * 2 );
			foreach( var b in data )
				sb.Append( b.ToString( format, CultureInfo.InvariantCulture ) );
			return sb.ToString();
		}

		/// <summary>
		/// Reads hexadecimal text (two digits per byte, either case) back into bytes. Null gives
		/// null; text of odd length or with other characters throws a <see cref="FormatException"/>.
		/// </summary>
		public static byte[] GetByteArray( string hexadecimal )
		{
			if( hexadecimal == null )
				return null;
			if( hexadecimal.Length % 2 != 0 )
				throw new FormatException( "Hexadecimal text must have an even number of digits." );
			var result = new byte[hexadecimal.Length / 2];
			for( int i = 0; i < result.Length; i++ )
				result[i] = byte.Parse( hexadecimal.Substring( i * 2, 2 ), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture );
			return result;
		}

		/// <summary>
		/// True when both arrays hold the same bytes, or both are null. Arrays of equal length are
		/// compared in full, so the time taken does not tell where they differ.
		/// </summary>
		public static bool AreByteArraysEqual( byte[] a, byte[] b )
		{
			if( a == null || b == null )
				return a == b;
			if( a.Length != b.Length )
				return false;
			int difference = 0;
			for( int i = 0; i < a.Length; i++ )
				difference |= a[i] ^ b[i];
			return difference == 0;
		}
	}
}
