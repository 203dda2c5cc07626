/*
 * Describes one view entry in the structure tree: its name, file type, author, optional
 * timestamps, a version string and four independent status flags.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Views.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [System.Diagnostics.DebuggerDisplay("{Name} - {Version}")]
    public class ViewStructureItem
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string FileType { get; set; }

        /// <summary>
        /// Both timestamps are nullable, so an item may have neither date set. Version below is a
        /// plain string, unlike the ViewVersion type on ViewItem.
        /// </summary>
        [DataMember]
        public DateTime? LastModified { get; set; }

        [DataMember]
        public DateTime? Created { get; set; }

        [DataMember]
        public string ModifiedBy { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        [DataMember]
        public bool IsCustomized { get; set; }

        [DataMember]
        public bool IsReadOnly { get; set; }

        [DataMember]
        public bool IsLocked { get; set; }
    }
}
