using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Migration
{
    /// <summary>
    /// The statuses of all migrations, stored together in the secure storage and keyed by migration (and scope).
    /// </summary>
    [DataStructureVersion(1)]
    [DataContract]
    internal class MigrationStatusDictionary
    {
        /// <summary>
        /// The status per migration key.
        /// </summary>
        [DataMember]
        public Dictionary<string, MigrationStatus> Value { get; private set; } = new Dictionary<string, MigrationStatus>();
    }
}
