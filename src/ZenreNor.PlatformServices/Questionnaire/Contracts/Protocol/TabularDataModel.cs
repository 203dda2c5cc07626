using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Settings;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
    /// <summary>
    ///     Class that contains lookup exchange objects per classId.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.example/platformservices/datacontract")]
    public sealed class TabularDataModel
    {
        /// <summary>
        ///     Gets or sets the entire class data.
        /// </summary>
        /// <value>
        ///     The entire class data.
        /// </value>
        [DataMember]
        [DisableHiXClassIdValidation]
        public ExchangeCollection StaticData { get; set; }

        /// <summary>
        ///     Gets or sets the dynamic lookup data
        /// </summary>
        [DataMember]
        public Dictionary<HiXObjectReference, Dictionary<string, ExchangeObject>> DynamicData { get; set; }

        /// <summary>
        /// Column layouts for the lookup data. The classId checks do not apply to this member.
        /// </summary>
        [DataMember]
        public List<ExchangeableColumnConfig> ColumnConfigs { get; set; }
    }
}
