using System;

namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
    /// <summary>
    /// IECOpenSSLKey interface.
    /// </summary>
    public interface IECOpenSSLKey : IDisposable
    {
        /// <summary>
        /// Gets the EC instance.
        /// </summary>
        IntPtr ECKey { get; }

        /// <summary>
        /// Gets the public ECPoint.
        /// </summary>
        IntPtr PublicPoint { get; }
    }
}
