using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
    /// <summary>
    /// Holds an <see cref="ItemPath" /> that points to an item in a questionnaire and an answer to that item.
    /// </summary>
    [Serializable]
	[DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
	public sealed class AnswerItemPathHolder
    {
        /// <summary>
        /// Holds a path that points to the item that was answered.
        /// </summary>
        [DataMember]
		public ItemPath ItemPath { get; set; }

        /// <summary>
        /// Holds the answer to the item that is pointed to by <see cref="ItemPath" />.
        /// </summary>
        [DataMember]
		public TypedValueBase Answer { get; set; }
	}
}
