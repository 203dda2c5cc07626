/*
 * One navigation entry: a questionnaire reference with an item path, or a root that has no path.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class ExchangeableNavigationNode
    {
        /// <summary>
        /// This parameterless constructor is internal, so outside code must use the public
        /// constructor or CreateRoot.
        /// </summary>
        internal ExchangeableNavigationNode() { }

        /// <summary>
        /// IsRoot stays false here, so nodes built this way are never roots.
        /// </summary>
        public ExchangeableNavigationNode(ItemPath itemPath, HiXObjectReference questionnaireId)
        {
            ItemPath = itemPath;
            QuestionnaireId = questionnaireId;
        }

        public static ExchangeableNavigationNode CreateRoot(HiXObjectReference questionnaireId)
        {
            // The root has a null ItemPath and IsRoot set to true.
            return new ExchangeableNavigationNode(null, questionnaireId) { IsRoot = true };
        }

        /// <summary>
        /// The setters are private, so only the constructors, CreateRoot and the serializer set
        /// these values.
        /// </summary>
        [DataMember]
        public bool IsRoot { get; private set; }

        [DataMember]
        public ItemPath ItemPath { get; private set; }

        [DataMember]
        [HiXClassId("VRLIJST_LIJSTDEF")]
        public HiXObjectReference QuestionnaireId { get; private set; }
    }
}
