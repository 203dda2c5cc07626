using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DDR.Contracts.Protocol
{
    /// <summary>
    ///     Contract that represents questionnaire item item path mapping
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.example/platformservices/datacontract")]
    public sealed class QuestionnaireItemItemPath
    {
        /// <summary>
        ///     Gets or sets ItemPath
        /// </summary>
        /// <value>The item path.</value>
        [DataMember]
        public ItemPath ItemPath { get; set; }

        /// <summary>
        ///     Gets or sets QuestionnaireItemId
        /// </summary>
        /// <value>The identifier.</value>
        [DataMember]
        [HiXClassId("VRLIJST_TREELAY")]
        public HiXObjectReference QuestionnaireItemId { get; set; }
    }
}
