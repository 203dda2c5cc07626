/*
 * Serializable collection of multi-answer models, compared element by element in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class MultiAnswerSetValue
    {
        [DataMember]
        public List<MultiAnswerSetModel> MultiAnswerSetModels { get; set; }

        public MultiAnswerSetValue()
        {
            MultiAnswerSetModels = new List<MultiAnswerSetModel>();
        }

        public override bool Equals(object obj)
        {
            MultiAnswerSetValue other = obj as MultiAnswerSetValue;
            if (other == null) { return false; }

            // When either list is null, the two values are equal only if both lists are null.
            if (MultiAnswerSetModels == null || other.MultiAnswerSetModels == null) { return MultiAnswerSetModels == other.MultiAnswerSetModels; }

            return MultiAnswerSetModels.SequenceEqual(other.MultiAnswerSetModels);
        }

        public override int GetHashCode()
        {
            // Uses just the list count, which equal values always share because SequenceEqual
            // requires equal lengths; for example, any value holding two models hashes to 2.
            return MultiAnswerSetModels == null ? 0 : MultiAnswerSetModels.Count;
        }
    }
}
