/*
 * Checks a decoded token reference and reports a validation status. The reference is split into
 * salt, a byte component, an id, a timestamp and a base64 signature. The signed bytes are rebuilt
 * and checked against the signature with the supplied key. If the signature holds, the expiration
 * derived from the timestamp is compared with the current UTC time. Every status return sets both
 * out values.
 */
using System;
using System.Globalization;
using System.IO;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Shared.Security;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
    public static class TokenUtility
    {
        /// <summary>
        /// Check if the stored reference is valid. Returns Valid if the reference has a valid
        /// format, has a valid signature and is not expired.
        /// </summary>
        public static TokenReferenceValidationStatus IsReferenceValid(TokenReference reference, ICryptographicKey verifyKey,
            ICryptoService cryptoService, out string tokenId, out DateTime expiration)
        {
            // A missing key is a caller error, but a null cryptoService falls back to the shared
            // provider instance.
            if (verifyKey == null)
            {
                throw new ArgumentNullException("verifyKey");
            }

            if (cryptoService == null)
            {
                cryptoService = CryptoServiceProvider.Instance;
            }

            // A null reference yields None rather than InvalidFormat, with an empty id and
            // expiration set to now.
            if (reference == null)
            {
                tokenId = String.Empty;
                expiration = DateTime.UtcNow;
                return TokenReferenceValidationStatus.None;
            }

            byte[] salt, reflectivestring;
            string refValue, unsignedReferenceValue;
            long timestamp;
            bool decodeResult = reference.DecodeReference(out salt, out reflectivestring,
                out refValue, out timestamp, out unsignedReferenceValue);
            //decoding attempt has failed, so return invalid
            if (!decodeResult)
            {
                tokenId = String.Empty;
                expiration = DateTime.UtcNow;
                return TokenReferenceValidationStatus.InvalidFormat;
            }
            // The id is assigned before the signature check, so callers also receive it when
            // InvalidSignature is returned.
            tokenId = refValue;
            // reconstruct signed component
            byte[] signedReferenceValue;
            // The byte component, UTF-8 id, timestamp text and salt are concatenated in a fixed
            // order. Any change to that order or encoding alters the verified bytes, so existing
            // signatures would fail.
            using (var stream = new MemoryStream())
            {
                byte[] refValueBytes = PSEncodingHelper.UTF8.GetBytes(tokenId);
                // Invariant culture keeps the timestamp as plain digits, for example 1700000000
                // becomes "1700000000", whatever the thread culture.
                byte[] timestampBytes = PSEncodingHelper.UTF8.GetBytes(timestamp.ToString(CultureInfo.InvariantCulture));
                stream.Write(reflectivestring, 0, reflectivestring.Length);
                stream.Write(refValueBytes, 0, refValueBytes.Length);
                stream.Write(timestampBytes, 0, timestampBytes.Length);
                stream.Write(salt, 0, salt.Length);
                stream.Flush();
                signedReferenceValue = stream.ToArray();
            }
            // Text that is not valid base64 throws FormatException here instead of producing a
            // status.
            byte[] signature = Convert.FromBase64String(unsignedReferenceValue);
            
            //check signature
            if (!cryptoService.CryptographicEngine.VerifySignature(verifyKey, signedReferenceValue, signature))
            {
                // signature is invalid
                expiration = DateTime.UtcNow;
                return TokenReferenceValidationStatus.InvalidSignature;
            }

            expiration = CommonUtility.GetDateTimeFromTimestamp(timestamp);

            //check for expiration
            return expiration <= DateTime.UtcNow ? TokenReferenceValidationStatus.Expired : TokenReferenceValidationStatus.Valid;
        }
    }
}
