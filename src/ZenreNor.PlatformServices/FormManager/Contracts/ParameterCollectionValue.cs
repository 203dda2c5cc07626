/*
 * A context parameter that names a collection by HiXCollectionReference, with HiXClassId
 * validation disabled on that reference.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.FormManager.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class ParameterCollectionValue : ParameterValueBase
    {
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXCollectionReference CollectionId { get; set; }
    }
}
