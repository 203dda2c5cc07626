using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;


namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
    /// <summary>
    /// NativeMethods class that provides native methods for cryptography.
    /// </summary>
    /// <remarks>Using IntPtr is quite unsafe, but just about the only way to get this working.<br/>
    /// SuppressDocumentation='P/Invoke tags do not need documentation'
    /// </remarks>
    [SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible", Justification = "See class remarks")]
    internal static class NativeMethods
    {
        /// <summary>
        /// NID_X9_62_prime256v1
        /// </summary>
        /// SuppressDocumentation='Number is not documented'
        public const int NID_X9_62_prime256v1 = 415;

        /// <summary>
        /// NID_secp384r1
        /// </summary>
        /// SuppressDocumentation='Number is not documented'
        public const int NID_secp384r1 = 715;

        /// <summary>
        /// NID_secp521r1
        /// </summary>
        /// SuppressDocumentation='Number is not documented'
        public const int NID_secp521r1 = 716;

        /// <summary>
        /// EVP_sha1()
        /// </summary>
        /// SuppressDocumentation='Number is not documented'
        public const int NID_sha1 = 64;

        /// <summary>
        /// EVP_sha256()
        /// </summary>
        /// SuppressDocumentation='Number is not documented'
        public const int NID_sha256 = 672;

        /// <summary>
        /// EVP_sha384()
        /// </summary>
        /// SuppressDocumentation='Number is not documented'
        public const int NID_sha384 = 673;

        /// <summary>
        /// EVP_sha512()
        /// </summary>
        /// SuppressDocumentation='Number is not documented'
        public const int NID_sha512 = 674;

        /// <summary>
        /// Native error mapping.
        /// </summary>
        /// <param name="e">The error code</param>
        /// <param name="buf">The string output buffer.</param>
        /// <param name="len">buffer length</param>
        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so", EntryPoint = "ERR_error_string_n")]
        public static extern void ERR_error_string_n(uint e, StringBuilder buf, int len);

        /// <summary>
        /// Error getter.
        /// </summary>
        /// <returns>The earliest error code from the error queue.</returns>
        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so", EntryPoint = "ERR_get_error")]
        public static extern uint ERR_get_error();

        /// <summary>
        /// SSL version function.
        /// </summary>
        /// <param name="type">Version type(SSLEAY)</param>
        /// <returns>Version value.</returns>
        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so", EntryPoint = "OpenSSL_version", CharSet = CharSet.Ansi)]
        public static extern IntPtr OpenSSL_version_ptr(int type);

        /// <summary>
        /// SSL version function.
        /// </summary>
        /// <param name="type">Version type(SSLEAY)</param>
        /// <returns>Version value.</returns>
        /// SuppressDocumentation='Shortened methods are not documented'
        public static string SSLeay_version(int type)
        {
            // The native call returns a pointer to a string owned by libcrypto, so it is copied
            // into a managed string and never freed here. If the pointer is zero, PtrToStringAnsi
            // returns null, so callers should expect a null result.
            return Marshal.PtrToStringAnsi(OpenSSL_version_ptr(type));
        }

        /// <summary>
        /// SSL version constants.
        /// </summary>
        /// SuppressDocumentation='Design decission.'
        public static class SSLEAY
    {
            /// <summary>
            /// These values are passed unchanged as the type argument of SSLeay_version and go
            /// straight to OpenSSL_version. Which text comes back is decided by the loaded
            /// library's own numbering, not by the names used here.
            /// </summary>
            public const int SSLEAY_VERSION = 0;
            public const int SSLEAY_CFLAGS = 2;
            public const int SSLEAY_BUILT_ON = 3;
            public const int SSLEAY_PLATFORM = 4;
            public const int SSLEAY_DIR = 5;
        }


        // RSA

        /// <summary>
        /// RSA sign method.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="m">The input data</param>
        /// <param name="m_len">input data length</param>
        /// <param name="sigret">The signature output buffer.</param>
        /// <param name="siglen">signature buffer length</param>
        /// <param name="rsa">RSA instance</param>
        /// <returns>1 on success, 0 on error.</returns>
        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int RSA_sign(
            int type, byte[] m, uint m_len, byte[] sigret, ref uint siglen, IntPtr rsa);

        /// <summary>
        /// RSA verify method
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="m">The input data</param>
        /// <param name="m_len">input data length</param>
        /// <param name="sigbuf">signature buffer</param>
        /// <param name="siglen">signature buffer length</param>
        /// <param name="rsa">RSA instance</param>
        /// <returns>1 on success, 0 on error</returns>
        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int RSA_verify(
            int type, byte[] m, uint m_len, byte[] sigbuf, uint siglen, IntPtr rsa);

        /// <summary>
        /// Creates a new RSA instance.
        /// </summary>
        /// <returns>RSA reference.</returns>
        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr RSA_new();

        /// <summary>
        /// Frees the RSA instance.
        /// </summary>
        /// <param name="rsa">Instance in question.</param>
        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern void RSA_free(IntPtr rsa);

        /// <summary>
        /// Determines the RSA modulus size.
        /// </summary>
        /// <param name="rsa">The RSA instance.</param>
        /// <returns>The modulus size in bytes.</returns>
        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int RSA_size(IntPtr rsa);

        /// <summary>
        /// Gets the RSA method implementation.
        /// </summary>
        /// <param name="rsa">RSA instance.</param>
        /// <returns>RSA method instance.</returns>
        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr RSA_get_method(IntPtr rsa);

        // BN

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr BN_new();

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr BN_free(IntPtr a);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern void BN_clear(IntPtr a);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern void BN_clear_free(IntPtr a);

        /// SuppressDocumentation='Shortened methods are not documented'
        public static int BN_num_bytes(IntPtr a)
        {
            // This rounds the bit count up to whole bytes, which is the length BN_bn2bin writes.
            // For example, 256 bits gives (256 + 7) / 8 = 32, 257 bits gives 33, 249 bits gives
            // 32, and a zero value has 0 bits and gives 0 bytes. Size the buffer for BN_bn2bin
            // with this result. A smaller buffer would be overrun, and a larger one leaves
            // unwritten bytes at the end. The output is big-endian with no leading zero bytes. A
            // 32-byte P-256 coordinate or scalar whose top byte is zero therefore comes out as 31
            // bytes. Callers that need fixed-width fields, such as concatenated X and Y or r and
            // s, must left-pad with zeros to the curve size.
            return (BN_num_bits(a) + 7) / 8;
        }

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int BN_bn2bin(IntPtr a, byte[] to);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr BN_bin2bn(byte[] s, int len, IntPtr ret);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int BN_num_bits(IntPtr a);

        // AES

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr EVP_aes_256_cbc();

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr EVP_CIPHER_CTX_new();

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern void EVP_CIPHER_CTX_free(IntPtr a);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int EVP_EncryptInit_ex(IntPtr ctx, IntPtr type, IntPtr impl, byte[] key, byte[] iv);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int EVP_EncryptUpdate(IntPtr ctx, byte[] outData, ref int outl, byte[] inData, int inl);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int EVP_EncryptFinal_ex(IntPtr ctx, byte[] outData, ref int outl);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int EVP_DecryptInit_ex(IntPtr ctx, IntPtr type, IntPtr impl, byte[] key, byte[] iv);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int EVP_DecryptUpdate(IntPtr ctx, byte[] outData, ref int outl, byte[] inData, int inl);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int EVP_DecryptFinal_ex(IntPtr ctx, byte[] outm, ref int outl);

        // EC

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr EC_KEY_new_by_curve_name(int nid);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr EC_KEY_get0_group(IntPtr key);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr EC_POINT_new(IntPtr group);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int EC_POINT_set_affine_coordinates_GFp(IntPtr group, IntPtr p, IntPtr x, IntPtr y, IntPtr ctx);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int EC_POINT_get_affine_coordinates_GFp(IntPtr group, IntPtr p, IntPtr x, IntPtr y, IntPtr ctx);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int EC_KEY_set_private_key(IntPtr key, IntPtr prv);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int EC_KEY_set_public_key(IntPtr key, IntPtr pub);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern void EC_POINT_free(IntPtr point);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern void EC_POINT_clear_free(IntPtr point);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern void EC_KEY_free(IntPtr key);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int ECDH_compute_key(byte[] secret, IntPtr outlen, IntPtr pub_key, IntPtr ecdh, IntPtr kdf);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int EC_KEY_set_public_key_affine_coordinates(IntPtr key, IntPtr x, IntPtr y);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr EC_KEY_get0_public_key(IntPtr key);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr EC_KEY_get0_private_key(IntPtr key);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int EC_KEY_generate_key(IntPtr key);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int ECDSA_size(IntPtr eckey);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr ECDSA_do_sign(byte[] dgst, int dgst_len, IntPtr eckey);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern int ECDSA_do_verify(byte[] dgst, int dgst_len, IntPtr sig, IntPtr eckey);

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern IntPtr ECDSA_SIG_new();

        /// SuppressDocumentation='P/Invoke tags do not need documentation'
        [DllImport("libcrypto.3.0.11.so")]
        public static extern void ECDSA_SIG_free(IntPtr sig);
    }
}
