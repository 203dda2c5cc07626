/*
 * Carries a data contract pairing a reference to a draft function request with the questionnaire
 * results for that draft.
 */
#pragma warning disable 1591

namespace ZenreNor.PlatformServices.Radiology.Contracts.Models
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [DataContract]
    public class FunctionRequestDraftModel
    {
        /// <summary>
        /// The HiXClassId attribute fixes which class of object this reference points to.
        /// </summary>
        [DataMember]
        [HiXClassId("RONTGEN_ROAANV_DFT")]
        [SuppressMessage("Microsoft.Signatures", "CA1419:PropertyAttributeForHiXIdMustHaveSpecifiedType", Justification = "Using HiXClassIdAttribute")]
        public HiXObjectReference FunctionRequestId { get; set; }

        /// <summary>
        /// This has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        [DataMember]
        public List<QuestionnaireResultModel> QuestionnaireResults { get; set; }
    }
}
