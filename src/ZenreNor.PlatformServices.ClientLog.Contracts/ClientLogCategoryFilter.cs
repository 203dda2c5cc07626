/*
 * Describes one category entry in a log search filter: a category id plus one include flag per
 * severity level, with the id also serving as the item's name through INamedItem.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class ClientLogCategoryFilter : INamedItem
    {
        [DataMember]
        public string CategoryId { get; set; }

        [DataMember]
        public bool IncludeVerbose { get; set; }

        [DataMember]
        public bool IncludeInformation { get; set; }

        [DataMember]
        public bool IncludeWarning { get; set; }

        [DataMember]
        public bool IncludeError { get; set; }

        [DataMember]
        public bool IncludeFatal { get; set; }

        /// <summary>
        /// Explicit implementation, so Name can be reached only through an INamedItem reference and
        /// always returns the current CategoryId.
        /// </summary>
        string INamedItem.Name => CategoryId;
    }
}
