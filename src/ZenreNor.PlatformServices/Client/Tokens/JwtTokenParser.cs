/*
 * Parses a compact three-part JWT string into a JwtSecurityToken after checking the header and
 * verifying the signature. ParseToken splits the token on dots and base64url-decodes each part
 * through DecodeBytes. It requires an RS-prefixed algorithm and type JWT, and has the crypto
 * engine verify the signature with the given key before reading the body. The body is then read
 * token by token with an IJsonReader. Known properties fill the issuer, name, validity and
 * audience values, and properties whose names contain a colon become claims. Any other property, a
 * type mismatch or trailing data throws.
 */
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Component.Interface.Tokens;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;

namespace ZenreNor.PlatformServices.Client.Tokens
{
	public sealed class JwtTokenParser : ITokenParserService
	{
		public ISecurityToken ParseToken(string rawToken, ICryptographicKey tokenKey, ICryptoService cryptoService)
		{
			// Requires exactly two dots; for example, "a.b" gives two parts and is rejected.
			string[] tokenParts = rawToken.Split('.');
			if (tokenParts.Length != 3)
				throw new Exception("Invalid format");

			byte[] headerDecodedBytes = DecodeBytes(tokenParts[0]);

			byte[] body = DecodeBytes(tokenParts[1]);
			// The signed input is the encoded header and body joined by a dot, not the decoded
			// bytes.
			byte[] inputBytes = Encoding.UTF8.GetBytes((tokenParts[0] + "." + tokenParts[1]));
			byte[] signature = DecodeBytes(tokenParts[2]);

			JwtHeader header;
			using (MemoryStream ms = new MemoryStream(headerDecodedBytes))
				header = JsonUtilities.Default.Deserialize<JwtHeader>(ms);
			// Ordinal prefix check: an algorithm such as "RS256" passes; "HS256" or "none" throws.
			if (!header.Algorithm.StartsWith("RS", StringComparison.Ordinal))
				throw new Exception("Jwt algorithm is not supported: " + header.Algorithm);
			if (!string.Equals("JWT", header.TokenType, StringComparison.OrdinalIgnoreCase))
				throw new Exception("Jwt type is not supported: " + header.TokenType);

			// The signature is checked before any body claim is read, so an unverified body never
			// reaches the claim parsing below.
			if (!cryptoService.CryptographicEngine.VerifySignature(tokenKey, inputBytes, signature))
				throw new Exception("token signature validation failed");

			var claims = new List<Claim>();
			string issuer = null;
			string nameClaimType = null;

			// Stay 0 when "nbf" or "exp" is absent; when present, the integer is passed on as
			// read, with no conversion.
			long validFrom = 0;
			long validTo = 0;
			List<Uri> audiences = new List<Uri>();

			using (MemoryStream ms = new MemoryStream(body))
			using (var reader = DisposableWrapper.Create(JsonUtilities.Default.CreateReader(ms)))
			{
				IJsonReader r = reader.Item;
				AssertRead(r);
				AssertTokenType(r, CSJsonReaderTokenType.StartObject);

				while (true)
				{
					AssertRead(r);
					if (r.TokenType == CSJsonReaderTokenType.EndObject)
						break;

					AssertTokenType(r, CSJsonReaderTokenType.PropertyName);
					string propertyName = r.GetStringValue();
					// Any property name containing a colon becomes a claim under that exact name,
					// with one claim per value.
					if (propertyName.IndexOf(":") >= 0)
					{
						foreach (string value in GetStringOrStringArray(r))
							claims.Add(new Claim(propertyName, value));
					}
					else if (string.Equals("unique_name", propertyName, StringComparison.Ordinal))
					{
						AssertRead(r);
						AssertTokenType(r, CSJsonReaderTokenType.String);
						nameClaimType = r.GetStringValue();
					}
					else if (string.Equals("iss", propertyName, StringComparison.Ordinal))
					{
						AssertRead(r);
						AssertTokenType(r, CSJsonReaderTokenType.String);
						issuer = r.GetStringValue();
					}
					else if (string.Equals("exp", propertyName, StringComparison.Ordinal))
					{
						AssertRead(r);
						AssertTokenType(r, CSJsonReaderTokenType.Number);
						validTo = r.GetInt64Value();
					}
					else if (string.Equals("nbf", propertyName, StringComparison.Ordinal))
					{
						AssertRead(r);
						AssertTokenType(r, CSJsonReaderTokenType.Number);
						validFrom = r.GetInt64Value();
					}
					else if (string.Equals("aud", propertyName, StringComparison.Ordinal))
					{
						// Each audience must be an absolute URI; new Uri throws for a relative
						// string.
						foreach (var audience in GetStringOrStringArray(r))
							audiences.Add(new Uri(audience));
					}
					else if (string.Equals("role", propertyName, StringComparison.Ordinal))
					{
						foreach (string value in GetStringOrStringArray(r))
							claims.Add(new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/role", value));
					}
					else if (string.Equals("upn", propertyName, StringComparison.Ordinal))
					{
						foreach (string value in GetStringOrStringArray(r))
							claims.Add(new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/upn", value));
					}
					else
						throw new Exception($"Unexpected property '{propertyName}'. jwtBody: {PSEncodingHelper.UTF8.GetString(body, 0, body.Length)}");
				}

				// After the closing brace, the reader must report no further token.
				AssertEndRead(r);
			}

			return new JwtSecurityToken(nameClaimType, claims, issuer, validFrom, validTo, audiences);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static void AssertRead(IJsonReader reader)
		{
			if (reader.Read() == CSJsonReaderTokenType.None)
				throw new Exception("Expected more data");
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static void AssertEndRead(IJsonReader reader)
		{
			if (reader.Read() != CSJsonReaderTokenType.None)
				throw new Exception("Expected no data");
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static void AssertTokenType(IJsonReader reader, CSJsonReaderTokenType tokenType)
		{
			if (reader.TokenType != tokenType)
				throw new Exception($"Expected '{tokenType}' tag, actual: {reader.TokenType}");
		}

		/// <summary>
		/// Advances one token; an array is parsed into a list, and a single string becomes a
		/// one-item list. Example: "role": "admin" and "role": ["admin"] give the same claims,
		/// while a number throws.
		/// </summary>
		private static List<string> GetStringOrStringArray(IJsonReader r)
		{
			AssertRead(r);
			if (r.TokenType == CSJsonReaderTokenType.StartArray)
				return CSJsonParser.Parse<List<string>>(r);
			if (r.TokenType == CSJsonReaderTokenType.String)
				return new List<string>() { r.GetStringValue() };
			throw new Exception($"Unexpected token type: {r.TokenType}");
		}

		[DataContract]
		private sealed class JwtHeader
		{
			[DataMember(Name = "alg")]
			public string Algorithm { get; set; }

			[DataMember(Name = "typ")]
			public string TokenType { get; set; }
		}

		/// <summary>
		/// Decodes a base64url segment and returns it as UTF-8 text.
		/// </summary>
		private static string Base64UrlDeserialize(string base64UrlEncodedJsonString)
		{
			byte[] decodedDataBytes = DecodeBytes(base64UrlEncodedJsonString);
			return PSEncodingHelper.UTF8.GetString(decodedDataBytes, 0, decodedDataBytes.Length);
		}

		/// <summary>
		/// Maps the URL-safe characters back to '+' and '/' and restores the padding. A length that
		/// leaves remainder 2 gets "==", remainder 3 gets "=", and remainder 1 cannot be valid
		/// base64 and throws.
		/// </summary>
		private static byte[] DecodeBytes(string str)
		{
			if (str == null)
				throw new ArgumentNullException("str");

			str = str.Replace(base64UrlCharacter62, base64Character62);
			str = str.Replace(_base64UrlCharacter63, base64Character63);
			switch (str.Length % 4)
			{
				case 2:
					str += doubleBase64PadCharacter;
					goto case 0;
				case 3:
					str += base64PadCharacter.ToString();
					goto case 0;
				case 0:
					return Convert.FromBase64String(str);
				default:
					throw new FormatException(string.Format(CultureInfo.InvariantCulture, "IDX14700: Unable to decode: '{0}' as Base64url encoded string.", new object[1] { str }));
			}
		}

		private static char base64PadCharacter = '=';
		/// <summary>
		/// Two pad characters, "==", appended for remainder-2 lengths.
		/// </summary>
		private static string doubleBase64PadCharacter = string.Format(CultureInfo.InvariantCulture, "{0}{0}", (object)base64PadCharacter);
		private static char base64Character62 = '+';
		private static char base64Character63 = '/';
		private static char base64UrlCharacter62 = '-';
		private static char _base64UrlCharacter63 = '_';
	}
}
