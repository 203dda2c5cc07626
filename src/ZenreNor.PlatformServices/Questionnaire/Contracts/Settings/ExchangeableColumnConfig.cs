using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Settings
{
    /// <summary>
    /// Represents a column configuration: the data field it shows and its header text.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class ExchangeableColumnConfig
    {
        /// <summary>
        /// Name of the data field that the column shows.
        /// </summary>
        [DataMember]
        public string DataField { get; set; }

        [DataMember]
        public string HeaderText { get; set; }
    }
}
