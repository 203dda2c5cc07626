/*
 * Serializable account entry with a username and string properties. The named constructor starts
 * Properties empty; the parameterless one leaves both Username and Properties null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core.Models
{
    [Obsolete("Can be removed when all users have migrated to 3.5 or higher")]
    [DataContract]
    public sealed class StorageAccount
    {
        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public Dictionary<string, string> Properties { get; set; }

        public StorageAccount() { }

        public StorageAccount(string accountName)
        {
            this.Username = accountName;
            this.Properties = new Dictionary<string, string>();
        }
    }
}
