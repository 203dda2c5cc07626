using System;
using System.Collections.Concurrent;
using System.Linq;
using ZenreNor.Logging;
using CSPlatformServicesClientConnectivity = ZenreNor.Logging.CSPlatformServicesClientConnectivity;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Store for thumbprints to use when pinning a certificate for a certain uri.
    /// </summary>
    public sealed class CertificatePinningThumbprintStore
    {
        /// <summary>
        /// Indicates a thread acceptable instance of the <see cref="CertificatePinningThumbprintStore"/>.
        /// </summary>
        public static CertificatePinningThumbprintStore Instance { get; } = new CertificatePinningThumbprintStore();

        /// <summary>
        /// Holds one thumbprint array per address; a later registration for the same address
        /// replaces the earlier array rather than merging with it.
        /// </summary>
        private readonly ConcurrentDictionary<Uri, byte[][]> _store = new ConcurrentDictionary<Uri, byte[][]>();

        /// <summary>
        /// Private so that Instance is the only store and every caller shares one register.
        /// </summary>
        private CertificatePinningThumbprintStore()
        {
        }

        /// <summary>
        /// Registers the client certificate pinning thumbprints for a certain <paramref name="uri"/>.
        /// </summary>
        /// <param name="uri">Indicates the uri.</param>
        /// <param name="thumbprints">Indicates the client certificate pinning thumbprints for the <paramref name="uri"/>.</param>
        /// <exception cref="ArgumentNullException"><paramref name="uri"/> is <c>null</c>.</exception>
        public void RegisterCertificatePinningThumbprint(Uri uri, byte[][] thumbprints)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            // The update delegate may run more than once under contention, so the change event can
            // be logged more than once for a single registration.
            _store.AddOrUpdate(uri, thumbprints, (key, existingThumbprints) =>
            {
                var areDifferent = true;
                if (existingThumbprints != null)
                {
                    // A null new value against an existing array, or a different count, is treated
                    // as a change without comparing contents.
                    areDifferent = thumbprints == null || existingThumbprints.Length != thumbprints.Length;
                    if (!areDifferent)
                    {
                        // Order is ignored: each new thumbprint only needs a match somewhere in
                        // the existing set. Duplicates can hide a change, e.g. {A,A} against {A,B}
                        // counts as equal.
                        foreach (var thumbprint in thumbprints)
                        {
                            areDifferent = true;
                            foreach (var existingThumbprint in existingThumbprints)
                            {
                                if (CryptographyUtilities.AreByteArraysEqual(existingThumbprint, thumbprint))
                                {
                                    areDifferent = false;
                                    break;
                                }
                            }

                            if (areDifferent)
                            {
                                break;
                            }
                        }
                    }
                }

                // A first registration for an address goes through the add path and logs nothing;
                // only replacements are compared and logged.
                if (areDifferent)
                {
                    // Old and new sets are logged as comma-joined lower-case hex, with an empty
                    // string standing for null.
                    var oldThumbprints = existingThumbprints != null
                        ? string.Join(",",
                            existingThumbprints.Select(t =>
                                CryptographyUtilities.GetHexadecimalString(t, toLowerCase: true)))
                        : string.Empty;

                    var currentThumbprints = thumbprints == null
                        ? string.Empty
                        : string.Join(",", thumbprints.Select(t =>
                            CryptographyUtilities.GetHexadecimalString(t, toLowerCase: true)));

                    CSPlatformServicesClientConnectivity.CertificatePinningThumbprintsChangedEvent.Log(oldThumbprints,
                        currentThumbprints);
                }

                // The new array is stored even when it matches the old one, and it may be null.
                return thumbprints;
            });
        }

        /// <summary>
        /// Tries to get the registered thumbprints for a certain <paramref name="uri"/>.
        /// </summary>
        /// <param name="uri">Indicates the uri.</param>
        /// <param name="thumbprints">The registered thumbprints, if any.</param>
        /// <returns><c>true</c> if thumbprints are registered for the <paramref name="uri"/>; otherwise <c>false</c>.</returns>
        public bool TryGetThumbprints(Uri uri, out byte[][] thumbprints)
        {
            // Returns true with a null array when null thumbprints were registered for the
            // address.
            return _store.TryGetValue(uri, out thumbprints);
        }
    }
}
