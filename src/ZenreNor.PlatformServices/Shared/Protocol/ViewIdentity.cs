#region

using System;
using System.Runtime.Serialization;

#endregion

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    ///     Identifies a view by its uri, class id and mode, without a version.
    /// </summary>
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [Serializable]
    public sealed class ViewIdentity : ViewIdentityBase
    {
        /// <summary>Initializes a new instance of the <see cref="ViewIdentity"/> class.</summary>
        private ViewIdentity() {}

        /// <summary>Initializes a new instance of the <see cref="ViewIdentity"/> class.</summary>
        public ViewIdentity(string uri, string classId, string mode) : base(uri, classId, mode) {}
    }
}
