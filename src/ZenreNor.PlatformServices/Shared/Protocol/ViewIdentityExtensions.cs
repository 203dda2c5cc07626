/*
 * Converts between a full ViewVersion and its two parts: a ViewIdentity built from uri, class id
 * and mode, and a PartialViewVersion that holds just the version string. GetViewVersion joins a
 * partial version and an identity into a new ViewVersion.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    public static class ViewIdentityExtensions
    {
        /// <summary>
        /// These extensions have no null check, so a null receiver throws NullReferenceException on
        /// member access.
        /// </summary>
        public static PartialViewVersion GetPartialViewVersion(this ViewVersion version)
        {
            return new PartialViewVersion(version.Version);
        }

        public static ViewIdentity GetViewIdentityOnly(this ViewVersion version)
        {
            return new ViewIdentity(version.Uri, version.ClassId, version.Mode);
        }

        public static ViewVersion GetViewVersion(this PartialViewVersion partialVersion, ViewIdentity identity)
        {
            return new ViewVersion(identity, partialVersion.Version);
        }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class PartialViewVersion
    {
        private PartialViewVersion() { }

        /// <summary>
        /// Internal, so other assemblies obtain an instance through GetPartialViewVersion or by
        /// deserialization.
        /// </summary>
        internal PartialViewVersion(string version)
        {
            Version = version;
        }

        [DataMember]
        public string Version { get; private set; }
    }
}
