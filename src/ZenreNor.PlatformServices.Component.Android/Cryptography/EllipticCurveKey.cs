/*
 * Holds an elliptic-curve key as the packed blob built or checked by
 * AsymmetricKeyAlgorithmProvider: 4 magic bytes, a 4-byte length header, X and Y, and for private
 * keys the private scalar. The field length is worked out from the blob size and the private flag
 * alone. Export either returns the stored blob or builds a public-only one from it.
 * CreateOpenSSLKey loads the blob into native key objects held by the nested ECOpenSSLKey, which
 * releases them on Dispose.
 */
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

using System;
using System.Linq;

namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
    public class EllipticCurveKey : ICryptographicKey, IEllipticCurveKey
    {
        private readonly byte[] _data;
        private readonly string _algorithm;
        private bool _hasPrivateKey;
        private int _keySize;

        public EllipticCurveKey(byte[] data, string algorithm, bool hasPrivateKey)
        {
            _data = data;
            _algorithm = algorithm;
            _hasPrivateKey = hasPrivateKey;
            // The 8 header bytes are left out and the rest is split into three or two equal
            // fields. For example, 104 bytes with a private key gives 32, and 140 bytes without
            // gives 66. The flag is taken as given and not checked against the blob.
            _keySize = (_data.Length - 8) / (hasPrivateKey ? 3 : 2);
        }

        public string Algorithm
        {
            get
            {
                return _algorithm;
            }
        }

        public bool HasPrivateKey
        {
            get
            {
                return _hasPrivateKey;
            }
        }

        /// <summary>
        /// With includePrivateKey, or when there is no private part, the stored array itself is
        /// returned, so callers share it. Otherwise a new public blob is built: the magic with its
        /// last byte lowered by one, the same length header, then X and Y. For P-256 that is 8 + 2
        /// × 32 = 72 bytes.
        /// </summary>
        internal byte[] CreateBlob(bool includePrivateKey)
        {
            if (!this.HasPrivateKey && includePrivateKey)
            {
                throw new ArgumentException("No private key present", nameof(includePrivateKey));
            }
            else if (includePrivateKey || !this.HasPrivateKey)
            {
                return _data;
            }
            else
            {
                var blob = _data.Take(4).ToArray();
                blob[3]--; // HACK: yes, this is incredibly ugly, but we know apriori that the algorithm id is in the range between 1 and 6 so this will generate the right public key id.
                var data = _data.Skip(4).Take(4);
                return blob
                    .Concat(data) // key length
                    .Concat(_data.Skip(8).Take(2 * _keySize)).ToArray();
            }
        }

        internal Int32 KeySize
        {
            get
            {
                return _keySize;
            }
        }

        /// <summary>
        /// The full stored blob is always passed on. privateKey only decides whether the scalar at
        /// offset 8 + 2 × size is loaded.
        /// </summary>
        internal IECOpenSSLKey CreateOpenSSLKey(bool privateKey)
        {
                if (privateKey && !_hasPrivateKey)
                {
                    throw new InvalidOperationException("No private key available");
            }
                return ECOpenSSLKey.Create(_data, _keySize, privateKey);
        }

        Byte[] IEllipticCurveKey.Export(bool includePrivateKey)
        {
            return CreateBlob(includePrivateKey);
        }

        /// <summary>
        /// Owns the native handles for one key. Dispose frees each one and resets it to zero, so a
        /// second Dispose does nothing.
        /// </summary>
        private class ECOpenSSLKey : IECOpenSSLKey, IDisposable
        {
            private IntPtr _key = IntPtr.Zero;
            private IntPtr _privateKey = IntPtr.Zero;
            private IntPtr _publicX = IntPtr.Zero;
            private IntPtr _publicY = IntPtr.Zero;
            private IntPtr _publicPoint = IntPtr.Zero;

            private ECOpenSSLKey()
            {
            }

            public static ECOpenSSLKey Create(byte[] blob, int keySize, bool hasPrivate)
            {
                var result = new ECOpenSSLKey();
                result.CreateInternal(blob, keySize, hasPrivate);
                return result;
            }

            /// <summary>
            /// Chooses the curve identifier from the field length, using the same values as the
            /// provider. X is read from offset 8 and Y from 8 + size; for 48 bytes that is offsets
            /// 8 and 56, with a private scalar at 104. Any failure after allocation disposes what
            /// was created and rethrows.
            /// </summary>
            private void CreateInternal(byte[] blob, int keySize, bool hasPrivate)
            {
                int id;
                if (keySize == 32)
                {
                    id = 415;
                }
                else if (keySize == 48)
                {
                    id = 715;
                }
                else if (keySize == 66)
                {
                    id = 716;
                }
                else
                {
                    throw new NotSupportedException(keySize.ToString());
                }
                try
                {
                    _key = NativeMethods.EC_KEY_new_by_curve_name(id);
                    _publicX = NativeMethods.BN_bin2bn(blob.Skip(8).Take(keySize).ToArray(), keySize, IntPtr.Zero);
                    _publicY = NativeMethods.BN_bin2bn(blob.Skip(8 + keySize).Take(keySize).ToArray(), keySize, IntPtr.Zero);
                    var result = NativeMethods.EC_KEY_set_public_key_affine_coordinates(_key, _publicX, _publicY);
                    if (result != 1)
                    {
                        throw new Exception("Set public key failed: " + result);
                    }
                    _publicPoint = NativeMethods.EC_KEY_get0_public_key(_key);
                    if (hasPrivate)
                    {
                        _privateKey = NativeMethods.BN_bin2bn(blob.Skip(8 + keySize + keySize).Take(keySize).ToArray(), keySize, IntPtr.Zero);
                        result = NativeMethods.EC_KEY_set_private_key(_key, _privateKey);
                        if (result != 1)
                        {
                            throw new Exception("Set private key failed: " + result);
                        }
                    }
                }
                catch
                {
                    Dispose();
                    throw;
                }
            }

            public void Dispose()
            {
                if (_privateKey != IntPtr.Zero)
                {
                    // BN_clear_free wipes the bignum's contents before freeing it.
                    NativeMethods.BN_clear_free(_privateKey);
                    _privateKey = IntPtr.Zero;
                }
                if (_publicX != IntPtr.Zero)
                {
                    NativeMethods.BN_clear_free(_publicX);
                    _publicX = IntPtr.Zero;
                }
                if (_publicY != IntPtr.Zero)
                {
                    NativeMethods.BN_clear_free(_publicY);
                    _publicY = IntPtr.Zero;
                }
                // The public point belongs to the key object and is released by EC_KEY_free, so
                // here it is only cleared.
                if (_publicPoint != IntPtr.Zero)
                {
                    _publicPoint = IntPtr.Zero;
                }
                if (_key != IntPtr.Zero)
                {
                    NativeMethods.EC_KEY_free(_key);
                    _key = IntPtr.Zero;
                }
            }

            /// <summary>
            /// Pointer to an EC_KEY
            /// </summary>
            public IntPtr ECKey
            {
                get
                {
                    return _key;
                }
            }

            /// <summary>
            /// Pointer to the internal EC_POINT pointer, do not try to free this
            /// </summary>
            public IntPtr PublicPoint
            {
                get
                {
                    return _publicPoint;
                }
            }
        }
    }
}
