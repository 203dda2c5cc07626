#region

using System;
using System.Runtime.Serialization;

#endregion

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    ///     Identifies one version of a view: its uri, class id and mode, plus the version string.
    /// </summary>
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [Serializable]
    public sealed class ViewVersion : ViewIdentityBase
    {
        /// <summary>Initializes a new instance of the <see cref="ViewVersion"/> class.</summary>
        private ViewVersion() {}

        /// <summary>Initializes a new instance of the <see cref="ViewVersion"/> class.</summary>
        public ViewVersion(string uri, string classId, string mode, string version) : base(uri, classId, mode)
        {
            Version = version ?? string.Empty;
        }

        /// <summary>Initializes a new instance of the <see cref="ViewVersion"/> class for the given view.</summary>
        public ViewVersion(ViewIdentity identity, string version) : this(identity.Uri, identity.ClassId, identity.Mode, version) {}

        /// <summary>Gets the view's version.</summary>
        [DataMember]
        public string Version { get; private set; }
    }
}
