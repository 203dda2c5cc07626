/*
 * Serializable entry pairing a nested questionnaire result with a description text, and giving
 * value equality over those two members.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    /// <summary>
    /// Represents a single model in a <see cref="MultiAnswerSetValue" />. Contains a nested questionnaire result and an optional description of the linked object.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class MultiAnswerSetModel
    {
        [DataMember]
        public QuestionnaireResultModel QuestionnaireResultModel { get; set; }

        [DataMember]
        public string LinkedObjectDescription { get; set; }

        public override bool Equals(object obj)
        {
            MultiAnswerSetModel other = obj as MultiAnswerSetModel;
            if (other == null) { return false; }

            // The static object.Equals treats two nulls as equal and otherwise defers to the
            // result model's own Equals.
            if (!Equals(QuestionnaireResultModel, other.QuestionnaireResultModel)) { return false; }

            if (!Equals(LinkedObjectDescription, other.LinkedObjectDescription)) { return false; }

            return true;
        }

        public override int GetHashCode()
        {
            // Seeds 17 and folds in each member by multiplying by 31, counting null as 0;
            // unchecked lets the products wrap on overflow instead of throwing. With both members
            // null the hash is (17*31+0)*31+0 = 16337.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (QuestionnaireResultModel == null ? 0 : QuestionnaireResultModel.GetHashCode());
                hash = hash * 31 + (LinkedObjectDescription == null ? 0 : LinkedObjectDescription.GetHashCode());
                return hash;
            }
        }
    }
}
