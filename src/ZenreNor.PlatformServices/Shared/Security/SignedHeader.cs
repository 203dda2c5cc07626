/*
 * Holds a header string and a data string with a signature over both, and converts to and from a
 * text form of three dot-separated Base64 parts. One constructor signs with a key; the other
 * parses the text form and checks nothing. IsSignatureValid rebuilds the signed bytes from the
 * stored strings and verifies them against a key.
 */
namespace ZenreNor.PlatformServices.Shared.Security
{
  using System;
  using System.Linq;
  using System.Text.RegularExpressions;

  using ZenreNor.PlatformServices.Component.Interface.Cryptography;
  using ZenreNor.PlatformServices.Shared.Utilities;

  public sealed class SignedHeader
  {
    SignedHeader() { }

    public SignedHeader(string rawValue)
    {
      if (rawValue == null)
      {
        throw new ArgumentNullException("rawValue");
      }

      // The greedy groups let the last two dots split the value. Since Base64 contains no dots,
      // the parts separate cleanly. Header and data may be empty, but the signature must be
      // non-empty.
      var match = Regex.Match(rawValue, @"(?<header>.*)\.(?<data>.*)\.(?<signature>.+)", RegexOptions.Singleline);
      if (!match.Success)
      {
        throw new ArgumentException("The supplied value is not valid: " + rawValue, "rawValue");
      }

      // Invalid Base64 in any of the three parts throws FormatException.
      var headerArray = Convert.FromBase64String(match.Groups["header"].Value);
      var dataArray = Convert.FromBase64String(match.Groups["data"].Value);
      var signatureArray = Convert.FromBase64String(match.Groups["signature"].Value);

      var encoding = PSEncodingHelper.UTF8;
      Header = encoding.GetString(headerArray);
      Data = encoding.GetString(dataArray);
      SignatureBytes = signatureArray;
    }

    public SignedHeader(ICryptographicKey key, string header, string data)
    {
      if (key == null)
      {
        throw new ArgumentNullException("key");
      }

      Header = header ?? throw new ArgumentNullException("header");
      Data = data ?? throw new ArgumentNullException("data");

      var encoding = PSEncodingHelper.UTF8;
      // The signature covers the length-prefixed bytes built by CalculateSignatureData, not the
      // dotted text form.
      var signatureData = CalculateSignatureData(encoding);
      SignatureBytes = CryptoServiceProvider.Instance.CryptographicEngine.Sign(key, signatureData);
    }

    private byte[] CalculateSignatureData(System.Text.Encoding encoding)
    {
      var headerArray = encoding.GetBytes(Header);
      var dataArray = encoding.GetBytes(Data);
      // The lengths come first, in native byte order, so moving text between header and data
      // changes the signed bytes. For example, header "ab" with data "c" gives 02 00 00 00 01 00
      // 00 00 'a' 'b' 'c' on little-endian.
      var headerLength = BitConverter.GetBytes(headerArray.Length);
      var dataLength = BitConverter.GetBytes(dataArray.Length);

      return headerLength.Concat(dataLength).Concat(headerArray).Concat(dataArray).ToArray();
    }

    public string Header { get; }

    public string Data { get; }

    public byte[] SignatureBytes { get; }

    public override string ToString()
    {
      var encoding = PSEncodingHelper.UTF8;
      var headerArray = encoding.GetBytes(Header);
      var dataArray = encoding.GetBytes(Data);
      var signatureArray = SignatureBytes;

      // The output parsed by the string constructor gives back the same header, data and signature
      // bytes.
      return string.Join(".", new string[] { Convert.ToBase64String(headerArray), Convert.ToBase64String(dataArray), Convert.ToBase64String(signatureArray) });
    }

    public bool IsSignatureValid(ICryptographicKey key)
    {
      var signatureData = CalculateSignatureData(PSEncodingHelper.UTF8);
      var sign = SignatureBytes;

      // Parsing does no verification, so this call is what ties the header and data to the
      // signature.
      return CryptoServiceProvider.Instance.CryptographicEngine.VerifySignature(key, signatureData, sign);
    }
  }
}
