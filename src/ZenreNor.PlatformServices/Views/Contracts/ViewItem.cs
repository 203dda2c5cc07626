/*
 * Pairs a view's version with its file content as a data-contract type, returned by the view-item
 * operations.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Views.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class ViewItem
    {
        [DataMember]
        public ViewVersion Version { get; set; }

        [DataMember]
        public string FileContent { get; set; }
    }
}
