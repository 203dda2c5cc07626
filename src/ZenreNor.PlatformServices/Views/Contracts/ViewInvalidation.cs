/*
 * A serializable data-contract record that identifies a view by uri, mode, app id and file type,
 * all held as settable strings.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Views.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class ViewInvalidation
    {
        [DataMember]
        public string Uri { get; set; }

        [DataMember]
        public string Mode { get; set; }

        [DataMember]
        public string AppId { get; set; }

        [DataMember]
        public string FileType { get; set; }
    }
}
