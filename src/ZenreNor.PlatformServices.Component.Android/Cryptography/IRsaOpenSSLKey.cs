using System;

namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
    /// <summary>
    /// IRsaOpenSSLKey interface.
    /// </summary>
    public interface IRsaOpenSSLKey : IDisposable
    {
        /// <summary>
        /// Gets the RSA instance.
        /// </summary>
        /// <value>The RSA instance.</value>
        IntPtr Key { get; }
    }
}
