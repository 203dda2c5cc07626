/*
 * Holds a count for the span from From to To. The DebuggerDisplay attribute shows an instance in
 * debugger windows as the two times joined by a dash, followed by a colon and the count.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DebuggerDisplay("{From} - {To}: {Count}")]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class LogCountData
    {
        [DataMember]
        public DateTime From { get; set; }

        [DataMember]
        public DateTime To { get; set; }

        [DataMember]
        public int Count { get; set; }
    }
}
