/*
 * Data-contract wrapper around a list of StorageAccount entries; the parameterless constructor
 * leaves Accounts null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core.Models
{
    [DataContract]
    internal class AppServiceEntry
    {
        [DataMember]
        public List<StorageAccount> Accounts { get; set; }

        public AppServiceEntry() { }

        public AppServiceEntry(List<StorageAccount> accounts)
        {
            Accounts = accounts;
        }
    }
}
