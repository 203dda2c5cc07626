/*
 * Parses DER/BER-encoded X.509 certificates, distinguished names and subject alternative names by
 * hand, and uses the results to import RSA public keys and to check a certificate chain. Public
 * entry points pass raw bytes to the nested BerParser. BerParser reads one tag-length-value item
 * at a time with ParseBerEncoded and splits constructed contents with ParseBerList, building the
 * private record types up to BerCertificateInfo2. That final record carries the parsed names,
 * validity period, SHA-1 thumbprint, RSA modulus and exponent, the raw TBSCertificate bytes and a
 * hash name taken from the signature algorithm. GetPublicKeyBlob turns modulus and exponent into a
 * blob that ICryptoService providers import, and ValidateCertificateChain checks each signature
 * with the next certificate's key before checking the root. Nothing is cached between calls.
 */
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
    /// <summary>
    /// Based on X.690, but only to the extent needed for certificates.
    /// </summary>
    public static class CertificateUtilities
    {
        /// <summary>
        /// Result of decoding one BER item: class and tag from the identifier octets, whether it is
        /// constructed, its contents, and Raw holding the whole encoding including the header.
        /// ByteLength is header length plus contents length, which ParseBerList adds to its offset
        /// to reach the next sibling. For indefinite length, ByteLength is the whole remaining
        /// input.
        /// </summary>
        private sealed class BerEncodingInfo
        {
            public BerEncodingInfo(int objectClass, int tag, bool structured, int byteLength, byte[] contents, byte[] raw)
            {
                Class = objectClass;
                Tag = tag;
                Structured = structured;
                ByteLength = byteLength;
                Contents = contents;
                Raw = raw;
            }

            public int Class { get; private set; }
            public int Tag { get; private set; }
            public bool Structured { get; private set; }
            public int ByteLength { get; private set; }
            public byte[] Contents { get; private set; }
            public byte[] Raw { get; private set; }
        }

        /// <summary>
        /// Holds the first seven TBSCertificate elements in order. Only Signature and
        /// SubjectPublicKeyInfo are decoded here; the rest stay as raw items for later steps such
        /// as ParseName and ParseTime.
        /// </summary>
        private sealed class TBSCertificate
        {
            public TBSCertificate(BerEncodingInfo version, BerEncodingInfo serialNumber, AlgorithmIdentifier signature, BerEncodingInfo issuer, BerEncodingInfo validity, BerEncodingInfo subject, SubjectPublicKeyInfo spki)
            {
                Version = version;
                SerialNumber = serialNumber;
                Signature = signature;
                Issuer = issuer;
                Validity = validity;
                Subject = subject;
                SubjectPublicKeyInfo = spki;
            }

            public BerEncodingInfo Version { get; private set; }
            public BerEncodingInfo SerialNumber { get; private set; }
            public AlgorithmIdentifier Signature { get; private set; }
            public BerEncodingInfo Issuer { get; private set; }
            public BerEncodingInfo Validity { get; private set; }
            public BerEncodingInfo Subject { get; private set; }
            public SubjectPublicKeyInfo SubjectPublicKeyInfo { get; private set; }
        }

        /// <summary>
        /// Bits is the BIT STRING contents after its first byte (the unused-bit count). For RSA
        /// keys those bytes are themselves a DER SEQUENCE of modulus and exponent, which
        /// ProcessCertificate decodes.
        /// </summary>
        private sealed class SubjectPublicKeyInfo
        {
            public SubjectPublicKeyInfo(AlgorithmIdentifier algorithm, byte[] bits, byte[] raw)
            {
                Algorithm = algorithm;
                Bits = bits;
                Raw = raw;
            }

            public AlgorithmIdentifier Algorithm { get; private set; }
            public byte[] Bits { get; private set; }
            public byte[] Raw { get; private set; }
        }

        /// <summary>
        /// Dotted object identifier text plus an optional undecoded second element. ParseName and
        /// ParseBerData also use this type to carry an attribute type and its value, because
        /// distinguished name attributes have the same OID-plus-value shape.
        /// </summary>
        private sealed class AlgorithmIdentifier
        {
            public AlgorithmIdentifier(string algorithm, BerEncodingInfo parameters)
            {
                Algorithm = algorithm;
                Parameters = parameters;
            }

            public string Algorithm { get; private set; }
            public BerEncodingInfo Parameters { get; private set; }
        }

        /// <summary>
        /// The three top-level Certificate parts. SignatureValue has already had its leading
        /// unused-bit count byte removed.
        /// </summary>
        private sealed class BerCertificateInfo
        {
            public BerCertificateInfo(TBSCertificate certificate, AlgorithmIdentifier signatureAlgorithm, byte[] signatureValue)
            {
                Certificate = certificate;
                SignatureAlgorithm = signatureAlgorithm;
                SignatureValue = signatureValue;
            }

            public TBSCertificate Certificate { get; private set; }
            public AlgorithmIdentifier SignatureAlgorithm { get; private set; }
            public byte[] SignatureValue { get; private set; }
        }

        /// <summary>
        /// Certificate data ready for key import and chain checks. Modulus holds the integer bytes
        /// reversed with leading zero bytes dropped. HashData is the full TBSCertificate encoding
        /// that the signature covers. Thumbprint is a SHA-1 hash of the whole input array.
        /// </summary>
        private sealed class BerCertificateInfo2
        {
            public BerCertificateInfo2(BerCertificateInfo info, string subject, string issuer, DateTime from, DateTime to, byte[] thumbprint, byte[] modulus, uint exponent, byte[] hashData, string hashAlgName)
            {
                Info = info;
                Subject = subject;
                Issuer = issuer;
                ValidFrom = from;
                ValidTo = to;
                Thumbprint = thumbprint;
                Modulus = modulus;
                Exponent = exponent;
                HashData = hashData;
                HashAlgName = hashAlgName;
            }

            public BerCertificateInfo Info { get; private set; }
            public string Subject { get; private set; }
            public string Issuer { get; private set; }
            public DateTime ValidFrom { get; private set; }
            public DateTime ValidTo { get; private set; }
            public byte[] Thumbprint { get; private set; }
            public byte[] Modulus { get; private set; }
            public uint Exponent { get; private set; }
            public byte[] HashData { get; private set; }
            public string HashAlgName { get; private set; }
        }

        /// <summary>
        /// Dotted OIDs compared ordinally with parsed algorithm identifiers. RSA is matched against
        /// the subject key algorithm; the other five are matched against the outer signature
        /// algorithm in ProcessCertificate.
        /// </summary>
        public const string RSA = "1.2.840.113549.1.1.1";
        public const string SHA1RSA_1 = "1.3.14.3.2.29";
        public const string SHA1RSA_2 = "1.2.840.113549.1.1.5";
        public const string SHA256RSA = "1.2.840.113549.1.1.11";
        public const string SHA384RSA = "1.2.840.113549.1.1.12";
        public const string SHA512RSA = "1.2.840.113549.1.1.13";

        /// <summary>
        /// Retrieves a cryptographic key instance from a DER encoded certificate, identified by its public key algorithm.
        /// </summary>
        /// <param name="derEncodedCertificate">DER encoded certificate data.</param>
        /// <param name="keyAlgorithm">The certificate's public key algorithm.</param>
        /// <param name="cryptoService">Subsystem key algorithm provider.</param>
        /// <returns>
        /// The corresponding public key instance if one can be retrieved from the supplied data.
        /// </returns>
        public static ICryptographicKey GetCryptographicPublicKeyFromCert(byte[] derEncodedCertificate, string keyAlgorithm, ICryptoService cryptoService)
        {
            // The full certificate is parsed before the algorithm check. Malformed input, or a
            // signature algorithm outside the supported set, therefore throws from the parser even
            // when only the key is wanted.
            if (derEncodedCertificate == null) { throw new ArgumentNullException(nameof(derEncodedCertificate)); }

            BerCertificateInfo2 bci = BerParser.ParseBerEncodedCertificate(derEncodedCertificate, cryptoService);
            // Only an RSA subject key is accepted, because GetPublicKeyBlob assumes a modulus and
            // exponent. Any other OID text becomes the exception message.
            if (!string.Equals(bci.Info.Certificate.SubjectPublicKeyInfo.Algorithm.Algorithm, RSA, StringComparison.Ordinal))
            {
                throw new NotSupportedException(bci.Info.Certificate.SubjectPublicKeyInfo.Algorithm.Algorithm);
            }

            // The blob is built exactly as in chain validation: a fixed header followed by the
            // stored modulus bytes.
            byte[] publicKeyBlobDx = GetPublicKeyBlob(bci);

            // keyAlgorithm is the caller's provider name and is not checked against the
            // certificate. It has to name a provider that accepts the blob layout GetPublicKeyBlob
            // produces.
            return cryptoService
                .OpenAsymmetricAlgorithm(keyAlgorithm)
                .ImportPublicKey(publicKeyBlobDx);
        }

        /// <summary>
        /// Replacement for the deprecated CspAsnEncodedData class.
        /// </summary>
        /// <param name="data">Data to parse</param>
        /// <returns>Array of tuples containing oid, algorithm, parameters</returns>
        public static (string objectId, string algorithm, string parameters)[] ParseBerData(byte[] data)
        {
            // Returns the relative distinguished name parts of a DER Name in reverse of their
            // encoded order. BerParser.ParseBerData decides which shapes and string types are
            // accepted.
            return BerParser.ParseBerData(data);
        }

        /// <summary>
        /// Parse SubjectAltName data
        /// </summary>
        /// <param name="data">data with SubjectAltName</param>
        public static SubjectAltName ParseSubjectAltName(byte[] data)
        {
            // Kinds of name with no entries come back as null arrays, not empty ones.
            return BerParser.ParseSubjectAltName(data);
        }

        /// <param name="derEncodedCertificateChain">Leaf .. Root, all derencoded</param>
        public static bool ValidateCertificateChain(List<byte[]> derEncodedCertificateChain, string[] validateRootThumbprints, ICryptoService cryptoService)
        {
            // A null chain and an empty chain both raise ArgumentNullException. Entries run from
            // leaf to root, so a single entry is treated as a self-issued root and only the root
            // checks below apply.
            if (derEncodedCertificateChain == null || derEncodedCertificateChain.Count == 0)
            {
                throw new ArgumentNullException(nameof(derEncodedCertificateChain));
            }

            // One timestamp is taken up front so every certificate in the chain is checked against
            // the same instant.
            DateTime now = DateTime.UtcNow;

            List<BerCertificateInfo2> certInfos = new List<BerCertificateInfo2>();

            // Every certificate is parsed before any check runs. One malformed or unsupported
            // entry anywhere therefore throws instead of returning false.
            foreach (byte[] cert in derEncodedCertificateChain)
            {
                BerCertificateInfo2 ci = BerParser.ParseBerEncodedCertificate(cert, cryptoService);
                certInfos.Add(ci);
            }

            BerCertificateInfo2 rootCert = certInfos[certInfos.Count - 1];

            // The last entry must name itself as issuer. The comparison uses the text built by
            // ParseName, so the two names must match exactly as text, including attribute order.
            if (!string.Equals(rootCert.Subject, rootCert.Issuer, StringComparison.Ordinal))
            {
                throw new ArgumentException("Root certificate not found in supplied certificates");
            }

            // A root that is expired or not yet valid returns false rather than throwing.
            if (rootCert.ValidFrom > now || rootCert.ValidTo < now)
            {
                return false;
            }

            // Walks each pair from the leaf upward. Certificate index must be within its validity
            // period, and its signature must verify with the public key of certificate index + 1.
            // In a three-entry chain, the leaf is checked with the intermediate's key and the
            // intermediate with the root's key. The root is handled after the loop.
            for (int index = 0, count = certInfos.Count - 1; index < count; index++)
            {
                BerCertificateInfo2 ci = certInfos[index];

                if (ci.ValidFrom > now || ci.ValidTo < now)
                {
                    return false;
                }

                // The issuer's key is imported under the provider algorithm name that
                // GetAsymmetricAlgorithmNameFromHashAlgorithmName maps from the signed
                // certificate's own signature hash. The same key blob can therefore be opened
                // under different names for different links.
                byte[] publicKeyBlobDx = GetPublicKeyBlob(certInfos[index + 1]);

                string hashAlgorithmName = GetAsymmetricAlgorithmNameFromHashAlgorithmName(ci.HashAlgName);

                ICryptographicKey pubKeyDx = cryptoService
                    .OpenAsymmetricAlgorithm(hashAlgorithmName)
                    .ImportPublicKey(publicKeyBlobDx);

                // The signature is checked over the raw TBSCertificate bytes kept in HashData. The
                // first failure ends the walk with false.
                if (!cryptoService.CryptographicEngine.VerifySignature(pubKeyDx, ci.HashData, ci.Info.SignatureValue))
                {
                    return false;
                }
            }

            // Root step: the root's self-signature is verified with its own key, using the hash
            // named by its own signature algorithm.
            string asymAlgorithmName = GetAsymmetricAlgorithmNameFromHashAlgorithmName(rootCert.HashAlgName);

            IAsymmetricKeyAlgorithmProvider asym = cryptoService
                .OpenAsymmetricAlgorithm(asymAlgorithmName);

            byte[] rootCertPublicKeyBlob = GetPublicKeyBlob(rootCert);

            ICryptographicKey key = asym.ImportPublicKey(rootCertPublicKeyBlob);
            if (!cryptoService.CryptographicEngine.VerifySignature(key, rootCert.HashData, rootCert.Info.SignatureValue))
            {
                return false;
            }

            // When pins are supplied, the root's SHA-1 thumbprint, turned to hex text, must equal
            // one of them ignoring case. An empty array never matches and returns false. A null
            // array skips pinning, so a self-issued root whose signature verifies is enough.
            if (validateRootThumbprints != null)
            {
                foreach (string thumbprint in validateRootThumbprints)
                {
                    if (string.Equals(CryptographyUtilities.GetHexadecimalString(rootCert.Thumbprint, false), thumbprint, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Maps the hash name stored by ProcessCertificate to the provider's signing algorithm
        /// name. The four branches match the four hash names ProcessCertificate can assign; any
        /// other input throws NotSupportedException.
        /// </summary>
        private static string GetAsymmetricAlgorithmNameFromHashAlgorithmName(string hashAlgorithmName)
        {
            if (hashAlgorithmName == HashAlgorithmNames.Sha1)
            {
                return AsymmetricAlgorithmNames.RsaSignPkcs1Sha1;
            }
            if (hashAlgorithmName == HashAlgorithmNames.Sha256)
            {
                return AsymmetricAlgorithmNames.RsaSignPkcs1Sha256;
            }
            if (hashAlgorithmName == HashAlgorithmNames.Sha384)
            {
                return AsymmetricAlgorithmNames.RsaSignPkcs1Sha384;
            }
            if (hashAlgorithmName == HashAlgorithmNames.Sha512)
            {
                return AsymmetricAlgorithmNames.RsaSignPkcs1Sha512;
            }
            throw new NotSupportedException(hashAlgorithmName);
        }

        /// <summary>
        /// Builds the byte blob passed to ImportPublicKey: a fixed 20-byte header followed by the
        /// modulus bytes as stored (reversed, leading zeros dropped). Header bytes 12 to 15 receive
        /// the key size in bits and bytes 16 to 19 the public exponent, each least significant byte
        /// first.
        /// </summary>
        private static byte[] GetPublicKeyBlob(BerCertificateInfo2 certInfo)
        {
            byte[] header = new byte[] { 6, 2, 0, 0, 0, 36, 0, 0, 82, 83, 65, 49, 0, 0, 0, 0, 0, 0, 0, 0 };

            // Key size is the stripped modulus byte count rounded to a multiple of 8 bytes, times
            // 8. A 256-byte modulus gives 2048 bits, written as 0x00, 0x08, 0x00, 0x00.
            int modulusLength = GetModulusLength(certInfo.Modulus.Length) * 8;

            header[12] = (byte)(modulusLength & 0xff);
            header[13] = (byte)((modulusLength >> 8) & 0xff);
            header[14] = (byte)((modulusLength >> 16) & 0xff);
            header[15] = (byte)((modulusLength >> 24) & 0xff);

            // Exponent 65537 (0x010001) is written as 0x01, 0x00, 0x01, 0x00.
            header[16] = (byte)(certInfo.Exponent & 0xff);
            header[17] = (byte)((certInfo.Exponent >> 8) & 0xff);
            header[18] = (byte)((certInfo.Exponent >> 16) & 0xff);
            header[19] = (byte)((certInfo.Exponent >> 24) & 0xff);

            // The blob is 20 bytes plus the stripped modulus length, even when the bit count above
            // was rounded up.
            return header.Concat(certInfo.Modulus).ToArray();
        }

        /// <summary>
        /// Rounds a byte count to a multiple of 8 when it is within two bytes of one. Remainders 1
        /// or 2 round down, 6 or 7 round up, and 3 to 5 throw. For example, 257 gives 256, 255
        /// gives 256, and 260 (remainder 4) throws InvalidOperationException.
        /// </summary>
        private static int GetModulusLength(int l)
        {
            int mod = l % 8;

            if (mod == 0)
                return l;

            if (mod < 3)
                return l - mod;

            if (mod > 5)
                return l + (8 - mod);

            throw new InvalidOperationException("Unexpected modulus length: " + l);
        }

        /// <summary>
        /// Result of ParseSubjectAltName. Each array is null when the extension held no entry of
        /// that kind. OtherName collects only values whose type-id matched the node id branch.
        /// </summary>
        public struct SubjectAltName
        {
            public IPAddress[] IPAddress;
            public string[] DnsName;
            public string[] OtherName;
        }

        /// <summary>
        /// Stateless decoder for the subset of DER used here. ParseBerEncoded reads one item from
        /// the start of an array, and ParseBerList slices an array repeatedly to read siblings; the
        /// certificate, name, time and key helpers all build on those two. Unexpected structure
        /// raises Exception, NotSupportedException or InvalidOperationException, and indexing past
        /// the end of truncated input raises IndexOutOfRangeException.
        /// </summary>
        private static class BerParser
        {
            /// <summary>
            /// The top level of a certificate must be a universal constructed SEQUENCE (class 0,
            /// tag 16) holding exactly three items. These are decoded in order and then combined by
            /// ProcessCertificate.
            /// </summary>
            public static BerCertificateInfo2 ParseBerEncodedCertificate(byte[] data, ICryptoService cryptoProvider)
            {
                // Only the first item is decoded. Bytes after it are not parsed, but they are
                // still part of the array hashed for the thumbprint.
                BerEncodingInfo mainItem = ParseBerEncoded(data); // Certificate
                if (mainItem.Class != 0 || mainItem.Structured != true || mainItem.Tag != 16)
                {
                    // not sequence
                    throw new Exception();
                }

                List<BerEncodingInfo> mainList = ParseBerList(mainItem.Contents); // TBSCertificate, SignatureAlgorithm, SignatureValue
                if (mainList.Count != 3)
                {
                    throw new Exception();
                }

                TBSCertificate certificateInfo = ParseTBSCertificate(mainList[0]);
                AlgorithmIdentifier signatureAlgorithm = ParseAlgorithmIdentifier(mainList[1]);
                byte[] signatureValue = ParseSignatureValue(mainList[2]);

                // mainList[0] is passed separately because its Raw bytes, header included, are the
                // signed data.
                return ProcessCertificate(new BerCertificateInfo(certificateInfo, signatureAlgorithm, signatureValue), data, mainItem, mainList[0], cryptoProvider);
            }

            /// <summary>
            /// Decodes one identifier, length and contents starting at index 0. For example, 30 03
            /// 02 01 05 gives class 0, constructed, tag 16, length 3, contents 02 01 05 and
            /// ByteLength 5. Bytes after the first item are ignored, which is why ParseBerList can
            /// pass the whole remaining tail.
            /// </summary>
            public static BerEncodingInfo ParseBerEncoded(byte[] byteArray)
            {
                int position = 0;
                int objectClass = GetClass(byteArray, ref position);
                bool structured = GetStructured(byteArray);
                int tag = GetTag(byteArray, ref position);
                int byteLength = GetLength(byteArray, ref position, out bool indefinite);

                byte[] contents;
                int newPos;

                // With indefinite length, the contents run to the end of the array, including any
                // end-of-contents octets. ByteLength becomes the full array length, so a list loop
                // stops after this item.
                if (indefinite == true)
                {
                    newPos = byteArray.Length;
                    contents = byteArray.Skip(position).ToArray();
                }
                else
                {
                    newPos = position + byteLength;
                    // A negative value, which long-form lengths in GetLength can produce through
                    // int overflow, is rejected here, as is a length reaching past the buffer.
                    if (byteLength < 0 || newPos > byteArray.Length)
                    {
                        throw new InvalidOperationException(string.Format("Length {0} is past the end of the stream", byteLength));
                    }

                    contents = byteArray.Skip(position).Take(byteLength).ToArray();
                }

                // Raw is the item's complete encoding, identifier and length octets included.
                return new BerEncodingInfo(objectClass, tag, structured, newPos, contents, byteArray.Take(newPos).ToArray());
            }

            // https://tools.ietf.org/html/rfc5280#page-36 4.1  Basic certificate fields
            internal static (string objectId, string algorithm, string parameters)[] ParseBerData(byte[] data)
            {
                BerEncodingInfo berInfo = CertificateUtilities.BerParser.ParseBerEncoded(data);
                // Only the tag number is tested here; unlike the certificate path, class and
                // constructed flag are not checked.
                if (berInfo.Tag != 16)
                {
                    // not sequence
                    throw new NotSupportedException("Expected tag 16, actual: " + berInfo.Tag);
                }

                List<BerEncodingInfo> list = ParseBerList(berInfo.Contents);
                // An empty Name throws.
                if (list.Count == 0)
                {
                    throw new NotSupportedException("Expected at least 1 piece");
                }

                List<(string objectId, string algorithm, string parameters)> parts = new List<(string objectId, string algorithm, string parameters)>();

                // RDNs are read from last to first, so the result is in reverse encoded order. A
                // Name encoded as C, O, CN comes back as CN, O, C.
                for (int index = list.Count - 1; index >= 0; index--)
                {
                    BerEncodingInfo inf = list[index];
                    if (inf.Tag != 17 && inf.Tag != 16)
                    {
                        throw new NotSupportedException("Expected tag 16 or 17, actual: " + inf.Tag + " piece: " + index);
                    }

                    // Each RDN must hold exactly one attribute, so a multi-valued RDN is rejected.
                    // The attribute is read with ParseAlgorithmIdentifier because it has the same
                    // OID-plus-value shape.
                    List<BerEncodingInfo> l2 = ParseBerList(inf.Contents);
                    if (l2.Count != 1 || l2[0].Tag != 16)
                    {
                        // not sequence with 1 item
                        throw new NotSupportedException("Expected 1 item with tag 16");
                    }

                    AlgorithmIdentifier m = ParseAlgorithmIdentifier(l2[0]);
                    // Only UTF8String (12) and PrintableString (19) values are accepted here,
                    // although GetAlgorithmAsText could decode more string types.
                    if (m.Parameters == null || (m.Parameters.Tag != 19 && m.Parameters.Tag != 12))
                    {
                        throw new NotSupportedException("Unsupported algorithm");
                    }

                    (string algoritm, string contents) = GetAlgorithmAsText(m);

                    // Each tuple holds the dotted OID, the short label from GetAlgorithmAsText and
                    // the decoded text.
                    parts.Add((m.Algorithm, algoritm, contents));
                }

                return parts.ToArray();
            }

            // https://tools.ietf.org/html/rfc5280#page-23 4.2.1.6. Subject Alternative Name
            internal static SubjectAltName ParseSubjectAltName(byte[] data)
            {
                // The input is the extension value: a SEQUENCE of GeneralName items, told apart by
                // their context-specific (class 2) tag numbers.
                BerEncodingInfo berInfo = CertificateUtilities.BerParser.ParseBerEncoded(data);
                if (berInfo.Class != 0 || berInfo.Structured != true || berInfo.Tag != 16)
                {
                    // not sequence
                    throw new Exception("Unexpected data for SubjectAltName");
                }

                List<BerEncodingInfo> outerList = ParseBerList(berInfo.Contents);
                List<string> dn = null;
                List<IPAddress> ips = null;
                List<string> sn = null;

                for (int outerIndex = 0; outerIndex < outerList.Count; outerIndex++)
                {
                    BerEncodingInfo outerBer = outerList[outerIndex];
                    // Context tag 2 is read as ASCII text, and its constructed flag is not
                    // checked.
                    if (outerBer.Class == 2 && outerBer.Tag == 2)
                    {
                        // DNS
                        string dnsName = Encoding.ASCII.GetString(outerBer.Contents, 0, outerBer.Contents.Length);
                        if (dn == null)
                        {
                            dn = new List<string>();
                        }
                        dn.Add(dnsName);
                    }
                    else if (outerBer.Class == 2 && outerBer.Tag == 7 && outerBer.Structured == false)
                    {
                        // IP address
                        if (outerBer.Contents.Length == 4 || outerBer.Contents.Length == 16)
                        {
                            // A 4-byte value becomes an IPv4 address and a 16-byte value an IPv6
                            // address. Any other length throws.
                            IPAddress addr = new IPAddress(outerBer.Contents);
                            if (ips == null)
                            {
                                ips = new List<IPAddress>();
                            }
                            ips.Add(addr);
                        }
                        else
                        {
                            throw new NotSupportedException("Unexpected ip address length: " + outerBer.Contents.Length);
                        }
                    }
                    else if (outerBer.Class == 2 && outerBer.Tag == 0 && outerBer.Structured == true)
                    {
                        // Other names
                        List<BerEncodingInfo> innerList = ParseBerList(outerBer.Contents);

                        // An otherName must hold exactly a type-id OID followed by one value
                        // element. The value is checked per type-id below.
                        if (innerList.Count != 2)
                        {
                            throw new Exception(string.Format("Unexpected other name, count: {0}", innerList.Count));
                        }

                        if (innerList[0].Class != 0 || innerList[0].Tag != 6 || innerList[0].Structured != false)
                        {
                            throw new Exception(string.Format("Unexpected other name, class {0} tag {1} structured {2}", innerList[0].Class, innerList[0].Tag, innerList[0].Structured));
                        }

                        // Only two type-ids are handled. Any other type-id throws, so one unknown
                        // otherName fails the whole parse.
                        string oid = BerObjectIdentifierValue(innerList[0].Contents);
                        if (string.Equals("2.5.5.5", oid, StringComparison.Ordinal))
                        {
                            // Node id
                            if (innerList[1].Class != 2 || innerList[1].Tag != 0 || innerList[1].Structured != true)
                            {
                                throw new Exception(string.Format("Unexpected other name value, class {0} tag {1} structured {2}", innerList[1].Class, innerList[1].Tag, innerList[1].Structured));
                            }

                            // The value is an explicit [0] wrapper, so its contents are decoded
                            // once more to reach the inner string. That string must be one of the
                            // types ParseString knows.
                            BerEncodingInfo nodeId = ParseBerEncoded(innerList[1].Contents);
                            if (!ParseString(nodeId, out string nodeIdVal))
                            {
                                throw new Exception(string.Format("Unexpected other name string value, class {0} tag {1} structured {2}", nodeId.Class, nodeId.Tag, nodeId.Structured));
                            }

                            if (sn == null)
                            {
                                sn = new List<string>();
                            }
                            sn.Add(nodeIdVal);
                        }
                        else if (string.Equals("1.3.6.1.5.5.7.8.3", oid, StringComparison.Ordinal))
                        {
                            // Hardware Module Name (https://tools.ietf.org/html/rfc4108#section-2.2)
                            if (innerList[1].Class != 2 || innerList[1].Tag != 0 || innerList[1].Structured != true)
                            {
                                throw new Exception(string.Format("Unexpected other name value, class {0} tag {1} structured {2}", innerList[1].Class, innerList[1].Tag, innerList[1].Structured));
                            }

                            BerEncodingInfo hwModuleName = ParseBerEncoded(innerList[1].Contents);

                            BerObjectIdentifierValue(ParseBerList(hwModuleName.Contents)[0].Contents);
                        }
                        else
                        {
                            throw new Exception("Unexpected other name, type-id: " + oid);
                        }
                    }
                    else
                    {
                        // Any other GeneralName kind, such as a URI or a directory name, throws
                        // instead of being skipped.
                        throw new NotSupportedException(string.Format("class {0} tag {1}", outerBer.Class, outerBer.Tag));
                    }
                }

                // Lists are created only when their first entry appears, so a kind with no entries
                // yields a null array.
                return new SubjectAltName()
                {
                    DnsName = dn?.ToArray(),
                    IPAddress = ips?.ToArray(),
                    OtherName = sn?.ToArray()
                };
            }

            /// <summary>
            /// Combines the parsed parts into BerCertificateInfo2. It decodes the RSA key from the
            /// SPKI bit string, renders subject and issuer as text, reads the validity times, maps
            /// the outer signature algorithm to a hash name and hashes the input with SHA-1. The
            /// order of steps decides only which exception a malformed certificate raises first.
            /// </summary>
            private static BerCertificateInfo2 ProcessCertificate(BerCertificateInfo info, byte[] data, BerEncodingInfo mainItem, BerEncodingInfo tbsCertificate, ICryptoService cryptoProvider)
            {
                byte[] modulus;
                uint exponent;

                // Bits must itself be a DER SEQUENCE. A key whose bit string holds anything else
                // fails here, before GetCryptographicPublicKeyFromCert reaches its algorithm
                // check.
                BerEncodingInfo spkiBits = ParseBerEncoded(info.Certificate.SubjectPublicKeyInfo.Bits);
                if (spkiBits.Tag != 16)
                {
                    // not sequence
                    throw new NotSupportedException("Expected tag 16 for SubjectPublicKeyInfo, actual: " + spkiBits.Tag);
                }

                List<BerEncodingInfo> spkil = ParseBerList(spkiBits.Contents);

                // Exactly two INTEGERs are expected. The modulus is reversed with leading zero
                // bytes removed, and the exponent is folded into a uint by GetFromBerIntegerLE,
                // which rejects more than four bytes.
                if (spkil.Count == 2)
                {
                    // modulus integer and exponent integer
                    modulus = GetUnsignedBEFromSignedLE(spkil[0].Contents);
                    exponent = GetFromBerIntegerLE(spkil[1].Contents);
                }
                else
                {
                    throw new NotSupportedException("Expected 2 items for SubjectPublicKeyInfo, actual: " + spkil.Count);
                }

                // Both names become comma-joined text. ValidateCertificateChain compares these
                // strings to recognise a self-issued root.
                string subject = ParseName(info.Certificate.Subject);
                string issuer = ParseName(info.Certificate.Issuer);

                if (info.Certificate.Validity.Tag != 16)
                {
                    // not sequence
                    throw new NotSupportedException("Expected tag 16 for Validity, actual: " + info.Certificate.Validity.Tag);
                }

                List<BerEncodingInfo> validityList = ParseBerList(info.Certificate.Validity.Contents); // NotBefore, NotAfter
                if (validityList.Count != 2)
                {
                    throw new NotSupportedException("Expected 2 items for Validity, actual: " + validityList.Count);
                }

                // NotBefore and NotAfter may each be UTCTime or GeneralizedTime, independently of
                // each other.
                DateTime validFrom = ParseTime(validityList[0]);
                DateTime validTo = ParseTime(validityList[1]);

                string hashAlgName;

                // The hash name comes from the outer signatureAlgorithm, not from the copy inside
                // TBSCertificate. Any OID other than the five constants throws.
                if (info.SignatureAlgorithm.Algorithm == SHA1RSA_1 || info.SignatureAlgorithm.Algorithm == SHA1RSA_2)
                {
                    hashAlgName = HashAlgorithmNames.Sha1;
                }
                else if (info.SignatureAlgorithm.Algorithm == SHA256RSA)
                {
                    hashAlgName = HashAlgorithmNames.Sha256;
                }
                else if (info.SignatureAlgorithm.Algorithm == SHA384RSA)
                {
                    hashAlgName = HashAlgorithmNames.Sha384;
                }
                else if (info.SignatureAlgorithm.Algorithm == SHA512RSA)
                {
                    hashAlgName = HashAlgorithmNames.Sha512;
                }
                else
                {
                    throw new NotSupportedException(info.SignatureAlgorithm.Algorithm);
                }

                // The thumbprint covers the entire data array passed in, not just the parsed first
                // item.
                byte[] thumbprint = cryptoProvider
                    .OpenHashAlgorithm(HashAlgorithmNames.Sha1)
                    .HashData(data);

                // tbsCertificate.Raw keeps the TBSCertificate header and contents, which is the
                // byte range the signature value was computed over.
                return new BerCertificateInfo2(info, subject, issuer, validFrom, validTo, thumbprint, modulus, exponent, tbsCertificate.Raw, hashAlgName);
            }

            // https://tools.ietf.org/html/rfc5280#page-18 4.1.2.5.  Validity
            private static DateTime ParseTime(BerEncodingInfo info)
            {
                // Tag 23 is UTCTime and tag 24 is GeneralizedTime. The text is decoded as UTF-8
                // and passed to the matching parser.
                if (info.Tag != 23 && info.Tag != 24)
                {
                    throw new NotSupportedException("Expected tag 23 or 24 for time value, actual: " + info.Tag);
                }
                string encodedText = PSEncodingHelper.UTF8.GetString(info.Contents, 0, info.Contents.Length);

                if (info.Tag == 23)
                {
                    return ParseUtcTime(encodedText);
                }

                if (info.Tag == 24)
                {
                    return ParseGeneralizedTime(encodedText);
                }

                throw new NotSupportedException(info.Tag.ToString());
            }

            private static DateTime ParseGeneralizedTime(string timeString)
            {
                // Reads YYYYMMDDHH at fixed indexes, then branches on the character after the hour
                // to find minutes, seconds, fraction and zone. TryParse results are not checked,
                // so a field that is not all digits reads as 0.
                string year = timeString.Substring(0, 4);
                string month = timeString.Substring(4, 2);
                string day = timeString.Substring(6, 2);
                int.TryParse(year, NumberStyles.None, CultureInfo.InvariantCulture, out int iYear);
                int.TryParse(month, NumberStyles.None, CultureInfo.InvariantCulture, out int iMonth);
                int.TryParse(day, NumberStyles.None, CultureInfo.InvariantCulture, out int iDay);

                int.TryParse(timeString.Substring(8, 2), NumberStyles.None, CultureInfo.InvariantCulture, out int hours);

                // YYYYMMDDHH
                if (timeString.Length == 10)
                {
                    // With no zone designator, the value is returned as wall time with
                    // DateTimeKind.Local and is not converted.
                    return new DateTime(iYear, iMonth, iDay, hours, 0, 0, DateTimeKind.Local);
                }

                // YYYYMMDDHHZ
                if (timeString[10] == 'Z')
                {
                    return new DateTime(iYear, iMonth, iDay, hours, 0, 0, DateTimeKind.Utc);
                }

                // YYYYMMDDHHMM...
                if (timeString[10] >= '0' && timeString[10] <= '9')
                {
                    // Minutes are present. The character at index 12 then decides between seconds
                    // and a zone.
                    int.TryParse(timeString.Substring(10, 2), NumberStyles.None, CultureInfo.InvariantCulture, out int minutes);

                    // YYYYMMDDHHMMSS[(+|-)zzzz|Z]
                    if (timeString[12] >= '0' && timeString[12] <= '9')
                    {
                        int.TryParse(timeString.Substring(12, 2), NumberStyles.None, CultureInfo.InvariantCulture, out int seconds);
                        // i marks the first character after the seconds and moves past any
                        // fraction.
                        int i = 14;

                        // YYYYMMDDHHMMSS.S*[(+|-)zzzz|Z]
                        if (timeString[14] == '.')
                        {
                            // Fraction digits after the dot are skipped and not added to the
                            // result, so a seconds value of 59.999 stays 59.
                            i++;
                            for (; i < timeString.Length; i++)
                            {
                                if (timeString[i] < '0' || timeString[i] > '9')
                                {
                                    break;
                                }
                            }
                        }

                        // Reaching the end of the text means there is no zone, so the time is
                        // returned as Local.
                        if (i == timeString.Length)
                        {
                            return new DateTime(iYear, iMonth, iDay, hours, minutes, seconds, DateTimeKind.Local);
                        }
                        if (timeString[i] == 'Z')
                        {
                            return new DateTime(iYear, iMonth, iDay, hours, minutes, seconds, DateTimeKind.Utc);
                        }
                        if (timeString[i] == '+' || timeString[i] == '-')
                        {
                            // The wall time is built as UTC, and HandleOffsetForGeneralizedTime
                            // then shifts it by the offset to reach the UTC instant.
                            return HandleOffsetForGeneralizedTime(timeString.Substring(i), new DateTime(iYear, iMonth, iDay, hours, minutes, seconds, DateTimeKind.Utc));
                        }
                    }
                    // YYYYMMDDHHMM[(+|-)zzzz|Z]
                    else
                    {
                        if (timeString[12] == 'Z')
                        {
                            return new DateTime(iYear, iMonth, iDay, hours, minutes, 0, DateTimeKind.Utc);
                        }
                        if (timeString[12] == '+' || timeString[12] == '-')
                        {
                            return HandleOffsetForGeneralizedTime(timeString.Substring(12), new DateTime(iYear, iMonth, iDay, hours, minutes, 0, DateTimeKind.Utc));
                        }
                    }
                }
                // YYYYMMDDHH(+|-)zzzz
                else if (timeString[10] == '+' || timeString[10] == '-')
                {
                    // The hour is followed directly by an offset, so minutes and seconds are zero.
                    return HandleOffsetForGeneralizedTime(timeString.Substring(10), new DateTime(iYear, iMonth, iDay, hours, 0, 0, DateTimeKind.Utc));
                }

                // Any other layout, including a fraction followed by an unexpected character,
                // throws NotSupportedException.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Expects a sign, two hour digits and two minute digits, as in +0130. A positive
            /// offset means the wall time is ahead of UTC, so it is subtracted: 12:00 at +0130
            /// becomes 10:30 UTC, and 12:00 at -0200 becomes 14:00 UTC.
            /// </summary>
            private static DateTime HandleOffsetForGeneralizedTime(string offset, DateTime local)
            {
                string hours = offset.Substring(1, 2);
                string minutes = offset.Substring(3, 2);

                int.TryParse(hours, NumberStyles.None, CultureInfo.InvariantCulture, out int hoursInt);
                int.TryParse(minutes, NumberStyles.None, CultureInfo.InvariantCulture, out int minutesInt);

                TimeSpan offSetTime = new TimeSpan(hoursInt, minutesInt, 0);

                if (offset[0] == '+')
                {
                    return local - offSetTime;
                }
                if (offset[0] == '-')
                {
                    return local + offSetTime;
                }
                throw new NotSupportedException(string.Empty + offset[0]);
            }

            private static DateTime ParseUtcTime(string timeString)
            {
                // yymmdd
                string year = timeString.Substring(0, 2);
                string month = timeString.Substring(2, 2);
                string day = timeString.Substring(4, 2);
                // Fields are read at fixed indexes. Unchecked TryParse results leave 0 for any
                // field that is not all digits.
                int.TryParse(year, NumberStyles.None, CultureInfo.InvariantCulture, out int iYear);
                int.TryParse(month, NumberStyles.None, CultureInfo.InvariantCulture, out int iMonth);
                int.TryParse(day, NumberStyles.None, CultureInfo.InvariantCulture, out int iDay);

                //hhmm
                string hour = timeString.Substring(6, 2);
                string minute = timeString.Substring(8, 2);
                int.TryParse(hour, NumberStyles.None, CultureInfo.InvariantCulture, out int hours);
                int.TryParse(minute, NumberStyles.None, CultureInfo.InvariantCulture, out int minutes);

                int seconds = 0;

                // Two-digit years below 50 map to the 2000s and the rest to the 1900s, so 49
                // becomes 2049 and 50 becomes 1950.
                iYear = iYear < 50 ? iYear + 2000 : iYear + 1900;

                // yymmddhhmmZ
                if (timeString[10] == 'Z')
                {
                    return new DateTime(iYear, iMonth, iDay, hours, minutes, 0, DateTimeKind.Utc);
                }

                if (timeString[10] >= '0' && timeString[10] <= '9')
                {
                    //seconds
                    int.TryParse(timeString.Substring(10, 2), NumberStyles.None, CultureInfo.InvariantCulture, out seconds);

                    // yymmddhhmmssZ
                    if (timeString[12] == 'Z')
                    {
                        return new DateTime(iYear, iMonth, iDay, hours, minutes, seconds, DateTimeKind.Utc);
                    }

                    // yymmddhhmmss+hh'mm' or yymmddhhmmss-hh'mm'
                    if (timeString[12] == '+' || timeString[12] == '-')
                    {
                        // HandleTimeOffset expects the quoted form, a sign followed by hh'mm', and
                        // applies it to the UTC-built wall time.
                        return HandleTimeOffset(timeString.Substring(12), new DateTime(iYear, iMonth, iDay, hours, minutes, seconds, DateTimeKind.Utc));
                    }

                    // Seconds followed by anything other than Z or a sign throw.
                    throw new NotSupportedException();
                }

                // yymmddhhmm+hh'mm' or yymmddhhmm-hh'mm'
                if (timeString[10] == '+' || timeString[10] == '-')
                {
                    return HandleTimeOffset(timeString.Substring(10), new DateTime(iYear, iMonth, iDay, hours, minutes, 0, DateTimeKind.Utc));
                }

                throw new NotSupportedException();
            }

            /// <summary>
            /// The offset text must be exactly: sign, two hour digits, apostrophe, two minute
            /// digits, apostrophe, for example +05'30'. A missing apostrophe at index 3 or 6
            /// throws. The sign rule matches HandleOffsetForGeneralizedTime, so 10:00 at +05'30'
            /// becomes 04:30 UTC.
            /// </summary>
            private static DateTime HandleTimeOffset(string offset, DateTime local)
            {
                string hours = offset.Substring(1, 2);

                if (offset[3] != '\'')
                {
                    throw new NotSupportedException();
                }

                string minutes = offset.Substring(4, 2);
                if (offset[6] != '\'')
                {
                    throw new NotSupportedException();
                }

                int.TryParse(hours, NumberStyles.None, CultureInfo.InvariantCulture, out int hoursInt);
                int.TryParse(minutes, NumberStyles.None, CultureInfo.InvariantCulture, out int minutesInt);

                TimeSpan offSetTime = new TimeSpan(hoursInt, minutesInt, 0);

                if (offset[0] == '+')
                {
                    return local - offSetTime;
                }
                if (offset[0] == '-')
                {
                    return local + offSetTime;
                }
                throw new NotSupportedException(string.Empty + offset[0]);
            }

            /// <summary>
            /// Builds display text from a Name under the same shape rules as ParseBerData: RDNs in
            /// reverse encoded order, each a single attribute with a UTF8String or PrintableString
            /// value. Entries are written as SHORT=value and joined with a comma and space, so a
            /// Name encoded C, O, CN gives text of the form CN=a, O=b, C=c.
            /// </summary>
            private static string ParseName(BerEncodingInfo name)
            {
                if (name.Tag != 16)
                {
                    // not sequence
                    throw new NotSupportedException("Expected tag 16, actual: " + name.Tag);
                }

                List<BerEncodingInfo> list = ParseBerList(name.Contents);
                if (list.Count == 0)
                {
                    throw new NotSupportedException("Expected at least 1 piece");
                }

                StringBuilder parts = new StringBuilder();

                for (int index = list.Count - 1; index >= 0; index--)
                {
                    BerEncodingInfo inf = list[index];
                    if (inf.Tag != 17 && inf.Tag != 16)
                    {
                        throw new NotSupportedException("Expected tag 16 or 17, actual: " + inf.Tag + " piece: " + index);
                    }

                    List<BerEncodingInfo> l2 = ParseBerList(inf.Contents);
                    if (l2.Count != 1 || l2[0].Tag != 16)
                    {
                        // not sequence with 1 item
                        throw new NotSupportedException("Expected 1 item with tag 16");
                    }

                    AlgorithmIdentifier m = ParseAlgorithmIdentifier(l2[0]);
                    if (m.Parameters == null || (m.Parameters.Tag != 19 && m.Parameters.Tag != 12))
                    {
                        throw new NotSupportedException("Unsupported algorithm");
                    }

                    (string algoritm, string contents) = GetAlgorithmAsText(m);
                    // The separator goes only between entries, so a single attribute yields just
                    // SHORT=value.
                    if (parts.Length > 0)
                    {
                        parts.Append(", ");
                    }
                    parts.Append(algoritm);
                    parts.Append("=");
                    parts.Append(contents);
                }

                return parts.ToString();
            }

            // https://tools.ietf.org/html/rfc5280#page-114 A.1.  Explicitly Tagged Module, 1988 Syntax
            private static (string algorithm, string value) GetAlgorithmAsText(AlgorithmIdentifier subAlg)
            {
                // Converts an attribute type OID to its short label through a fixed table. Any OID
                // not listed throws NotSupportedException, which also makes ParseName, and so the
                // whole certificate parse, fail.
                string shortName;
                if (subAlg.Algorithm == "2.5.4.3")
                {
                    shortName = "CN";
                }
                else if (subAlg.Algorithm == "2.5.4.4")
                {
                    shortName = "SN";
                }
                else if (subAlg.Algorithm == "2.5.4.5")
                {
                    shortName = "SERIALNUMBER";
                }
                else if (subAlg.Algorithm == "2.5.4.6")
                {
                    shortName = "C";
                }
                else if (subAlg.Algorithm == "2.5.4.7")
                {
                    shortName = "L";
                }
                else if (subAlg.Algorithm == "2.5.4.8")
                {
                    shortName = "S";
                }
                else if (subAlg.Algorithm == "2.5.4.9")
                {
                    shortName = "STREET";
                }
                else if (subAlg.Algorithm == "2.5.4.10")
                {
                    shortName = "O";
                }
                else if (subAlg.Algorithm == "2.5.4.11")
                {
                    shortName = "OU";
                }
                else if (subAlg.Algorithm == "2.5.4.12")
                {
                    shortName = "T";
                }
                else if (subAlg.Algorithm == "2.5.4.42")
                {
                    shortName = "G";
                }
                else if (subAlg.Algorithm == "2.5.4.43")
                {
                    shortName = "I";
                }
                else if (subAlg.Algorithm == "0.9.2342.19200300.100.1.25")
                {
                    shortName = "DC";
                }
                else if (subAlg.Algorithm == "1.2.840.113549.1.9.1")
                {
                    shortName = "E";
                }
                else
                {
                    throw new NotSupportedException(subAlg.Algorithm);
                }

                // value stays null only when there was no second element. Both callers in this
                // class reject that case before calling.
                string value = null;

                if (subAlg.Parameters != null)
                {
                    if (ParseString(subAlg.Parameters, out string sv))
                    {
                        value = sv;
                    }
                    else if (subAlg.Parameters.Class == 2)
                    {
                        // https://www.itu.int/ITU-T/formal-language/itu-t/x/x509/2008/AuthenticationFramework.html#AuthenticationFramework.DirectoryString
                        List<BerEncodingInfo> stringList = ParseBerList(subAlg.Parameters.Contents);
                        if (stringList.Count != 1)
                        {
                            throw new NotSupportedException(subAlg.Algorithm + ". parameters count: " + stringList.Count);
                        }
                        if (ParseString(stringList[0], out string sv2))
                        {
                            value = sv2;
                        }
                        else
                        {
                            throw new NotSupportedException(subAlg.Algorithm + ". parameters [0] tag: " + stringList[0].Tag);
                        }
                    }
                    else
                    {
                        throw new NotSupportedException(subAlg.Algorithm + ". parameters tag: " + subAlg.Parameters.Tag);
                    }
                }

                return (shortName, value);
            }

            /// <summary>
            /// Decodes the supported string types by universal tag number. For any other tag it
            /// returns false with a null value, so the caller can try another shape or throw.
            /// </summary>
            private static bool ParseString(BerEncodingInfo data, out string value)
            {
                if (data.Tag == 12)
                {
                    // UTF8String
                    value = PSEncodingHelper.UTF8.GetString(data.Contents, 0, data.Contents.Length);
                    return true;
                }
                if (data.Tag == 19 || data.Tag == 22)
                {
                    // PrintableString, IA5String
                    value = Encoding.ASCII.GetString(data.Contents, 0, data.Contents.Length);
                    return true;
                }
                if (data.Tag == 20)
                {
                    // Teletex
                    value = Encoding.GetEncoding("ISO-8859-1").GetString(data.Contents, 0, data.Contents.Length);
                    return true;
                }
                value = null;
                return false;
            }

            // https://tools.ietf.org/html/rfc5280#page-117 A.2.  Implicitly Tagged Module, 1988 Syntax
            // https://tools.ietf.org/html/rfc3447#page-37 A.1.1.  RSA public key syntax (https://tools.ietf.org/html/rfc3447#page-18 7.1.1.  Encryption operation)
            private static byte[] GetUnsignedBEFromSignedLE(byte[] data)
            {
                // Reverses the DER integer bytes and drops the leading zero bytes, which sit at
                // the tail after the reversal. For 00 C1 02 the zero count is 1 and the result is
                // the two bytes 02 C1.
                IEnumerable<byte> reversed = Enumerable.Reverse(data);
                int index = 0;
                // index counts the zero bytes at the front of the original order. An all-zero
                // input gives an empty result.
                for (; index < data.Length; index++)
                {
                    if (data[index] != 0)
                    {
                        break;
                    }
                }
                return reversed.Take(data.Length - index).ToArray();
            }

            // https://tools.ietf.org/html/rfc3447#page-36 A.1.1.  RSA public key syntax
            private static uint GetFromBerIntegerLE(byte[] byteArray)
            {
                // Rejects values longer than four bytes. Each byte i is added at bit offset 8*i,
                // so the first byte is least significant: 01 00 01 gives 1 + 0 + 65536 = 65537.
                if (byteArray.Length > 4)
                {
                    throw new InvalidOperationException();
                }

                uint value = 0;
                for (int index = 0; index < byteArray.Length; index++)
                {
                    value += (uint)byteArray[index] << (index * 8);
                }
                return value;
            }

            private static string BerObjectIdentifierValue(byte[] byteArray)
            {
                // The first byte holds the first two arcs as first*40+second, so 0x2A gives 1.2.
                // Later arcs are base-128 with the high bit marking continuation, so 86 48 gives
                // 6*128+72 = 840 and the result becomes 1.2.840.
                string value = Math.Floor(byteArray[0] / 40.0) + "." + (byteArray[0] % 40);

                for (int index = 1; index < byteArray.Length;)
                {
                    int part = 0;

                    // Continuation bytes contribute their low seven bits. The loop ends on the
                    // first byte below 128, which completes the arc.
                    while (byteArray[index] >= 128)
                    {
                        part = (part * 128) + (byteArray[index] & 127);
                        index++;
                    }

                    part = (part * 128) + byteArray[index];
                    index++;

                    value = value + "." + part;
                }

                return value;
            }

            // https://tools.ietf.org/html/rfc5280#page-119 A.3.  Object Identifiers
            // https://tools.ietf.org/html/rfc5280#page-17 4.1.1.2.  signatureAlgorithm
            private static AlgorithmIdentifier ParseAlgorithmIdentifier(BerEncodingInfo berInfo)
            {
                // Requires a universal SEQUENCE of one or two items whose first item is a
                // primitive OID (tag 6). The optional second item is kept undecoded as Parameters,
                // or null when absent.
                if (berInfo.Class != 0 || berInfo.Tag != 16 || berInfo.Structured != true)
                {
                    // not sequence
                    throw new Exception();
                }

                List<BerEncodingInfo> list = CertificateUtilities.BerParser.ParseBerList(berInfo.Contents);
                if (list.Count < 1 || list.Count > 2)
                {
                    throw new Exception();
                }
                if (list[0].Class != 0 || list[0].Tag != 6 || list[0].Structured != false)
                {
                    // not oid
                    throw new Exception();
                }

                return new AlgorithmIdentifier(CertificateUtilities.BerParser.BerObjectIdentifierValue(list[0].Contents), list.Count == 2 ? list[1] : null);
            }

            private static SubjectPublicKeyInfo ParseSubjectPublicKeyInfo(BerEncodingInfo berInfo)
            {
                // Requires a SEQUENCE of an algorithm identifier and a BIT STRING. The bit
                // string's tag is not checked before its first byte is dropped.
                if (berInfo.Class != 0 || berInfo.Tag != 16 || berInfo.Structured != true)
                {
                    // not sequence
                    throw new Exception();
                }

                List<BerEncodingInfo> list = CertificateUtilities.BerParser.ParseBerList(berInfo.Contents);
                if (list.Count != 2)
                {
                    throw new Exception();
                }

                AlgorithmIdentifier algoid = CertificateUtilities.BerParser.ParseAlgorithmIdentifier(list[0]);
                byte[] publicKey = list[1].Contents.Skip(1).ToArray();  //skip leading zero, see BIT STRING in https://tools.ietf.org/html/rfc3279#section-2.2.1

                // Raw keeps the whole SubjectPublicKeyInfo encoding.
                return new SubjectPublicKeyInfo(algoid, publicKey, berInfo.Raw);
            }

            /// <summary>
            /// Reads consecutive items until the array is used up, advancing by each item's
            /// ByteLength. An empty array gives an empty list. Every decoded item spans at least
            /// its identifier and length octets, so the position always moves forward.
            /// </summary>
            private static List<BerEncodingInfo> ParseBerList(byte[] byteArray)
            {
                List<BerEncodingInfo> list = new List<BerEncodingInfo>();
                int currentPosition = 0;
                while (currentPosition < byteArray.Length)
                {
                    // Each step copies the remaining tail so that ParseBerEncoded can start at
                    // index 0.
                    BerEncodingInfo item = CertificateUtilities.BerParser.ParseBerEncoded(byteArray.Skip(currentPosition).ToArray());
                    list.Add(item);
                    currentPosition = currentPosition + item.ByteLength;
                }
                return list;
            }

            // https://tools.ietf.org/html/rfc5280#page-16 4.1.  Basic Certificate Fields
            private static TBSCertificate ParseTBSCertificate(BerEncodingInfo berInfo)
            {
                if (berInfo.Class != 0 || berInfo.Tag != 16 || berInfo.Structured != true)
                {
                    // not sequence
                    throw new Exception();
                }

                // Fields are taken by fixed position, so the explicit version element must be
                // present. A TBSCertificate without it has only six required elements and fails
                // the count check below unless optional trailing fields follow.
                List<BerEncodingInfo> list = CertificateUtilities.BerParser.ParseBerList(berInfo.Contents);

                // 0 version
                // 1 serialnumber
                // 2 signature
                // 3 issuer
                // 4 validity
                // 5 subject
                // 6 subjectPublicKeyInfo
                if (list.Count < 7)
                {
                    throw new Exception();
                }

                // Elements after index 6, such as extensions, are not read.
                AlgorithmIdentifier signature = CertificateUtilities.BerParser.ParseAlgorithmIdentifier(list[2]);
                SubjectPublicKeyInfo spki = CertificateUtilities.BerParser.ParseSubjectPublicKeyInfo(list[6]);

                // Version, serial number, issuer, validity and subject are stored undecoded;
                // ProcessCertificate decodes the names and validity later.
                return new TBSCertificate(list[0], list[1], signature, list[3], list[4], list[5], spki);
            }

            // https://tools.ietf.org/html/rfc5280#page-17 4.1.1.3.  signatureValue
            private static byte[] ParseSignatureValue(BerEncodingInfo berInfo)
            {
                if (berInfo.Class != 0 || berInfo.Tag != 3 || berInfo.Structured != false)
                {
                    // not bit string
                    throw new Exception();
                }
                return berInfo.Contents.Skip(1).ToArray();  // skip leading zero https://tools.ietf.org/html/rfc3279#section-2.2.3
            }

            private static int GetClass(byte[] byteArray, ref int position)
            {
                // The top two identifier bits give a class from 0 to 3. This parser treats 0 as
                // universal and 2 as context-specific; for example, 0xA0 gives 128/64 = 2.
                int value = byteArray[position] & 192 /*0xC0*/;
                return value / 64;
            }

            private static bool GetStructured(byte[] byteArray)
            {
                // Bit 0x20 set marks a constructed encoding. The bit is read from the first byte,
                // which is the identifier because parsing starts at index 0.
                return (byteArray[0] & 32 /*0x20*/) == 32;
            }

            private static int GetTag(byte[] byteArray, ref int position)
            {
                // The low five bits are the tag number, and the value 31 signals a multi-byte tag
                // in base-128 form: 1F 81 01 gives 1*128+1 = 129. position ends just past the
                // identifier octets.
                int tag = byteArray[0] & 31 /*0x1F*/;
                position = position + 1;

                if (tag == 31 /* Long form tag number*/)
                {
                    tag = 0;

                    while (byteArray[position] >= 128)
                    {
                        tag = (tag * 128) + byteArray[position] - 128;
                        position = position + 1;
                    }

                    tag = (tag * 128) + byteArray[position];
                    position = position + 1;
                }

                return tag;
            }

            private static int GetLength(byte[] byteArray, ref int position, out bool indefinite)
            {
                // Handles three length forms at position. A byte below 128 is the length itself.
                // 0x80 flags indefinite length and returns 0 without advancing. Otherwise the low
                // seven bits give how many big-endian length bytes follow: 82 01 0A gives 1*256+10
                // = 266 and advances position by 3.
                int length;

                if (byteArray[position] < 128)
                {
                    // Short form length
                    length = byteArray[position];
                    position = position + 1;
                }
                else
                {
                    if (byteArray[position] == 128)
                    {
                        indefinite = true;
                        return 0;
                    }

                    // Long form length
                    int NrOfOctets = byteArray[position] & 127;
                    position = position + 1;
                    length = 0;

                    for (int i = 0; i < NrOfOctets; i++)
                    {
                        length = (length * 256) + byteArray[position];
                        position = position + 1;
                    }
                }

                indefinite = false;
                return length;
            }
        }
    }
}
