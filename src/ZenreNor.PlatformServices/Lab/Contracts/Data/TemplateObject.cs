/*
 * Pairs a dictionary of codes to integers with an inclusion flag. The constructor stores the
 * caller's dictionary itself rather than a copy, so later changes to it show through Codes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Lab.Contracts.Data
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class TemplateObject
    {
        internal TemplateObject() { }

        public TemplateObject(Dictionary<string, int> codes, bool isIncluded)
        {
            Codes = codes;
            IsIncluded = isIncluded;
        }

        [DataMember]
        public Dictionary<string, int> Codes { get; private set; }
        [DataMember]
        public bool IsIncluded { get; private set; }
    }
}
