/*
 * Describes one questionnaire item inside a wizard step. It holds its reference and item path, its
 * initial result, visibility and rule flags, dependent paths, optional extra data and UI
 * identifiers. The checking constructor ties the reference to the last segment of the path.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    [KnownType(typeof(ExchangeableStepList))]
    public class ExchangeableStepItem
    {
        /// <summary>
        /// This constructor skips all checks and leaves QuestionnaireItemId and ItemPath null.
        /// </summary>
        public ExchangeableStepItem() { }

        public ExchangeableStepItem(HiXObjectReference questionnaireItemId, ItemPath itemPath)
        {
            if (questionnaireItemId == null)
            {
                throw new ArgumentNullException("questionnaireItemId");
            }

            if (itemPath == null)
            {
                throw new ArgumentNullException("itemPath");
            }
            // The JSON serialization of ObjectIds must match itemPath.Last exactly, using an
            // ordinal comparison. Any difference throws ArgumentException.
            if (!String.Equals(JsonUtilities.Default.Serialize(questionnaireItemId.ObjectIds), itemPath.Last))
            {
                throw new ArgumentException("Invalid questionnaireItemId or itemPath");
            }

            this.ItemPath = itemPath;
            this.QuestionnaireItemId = questionnaireItemId;
        }

        /// <summary>
        /// The setter is private, so the reference can be set only by the checking constructor or
        /// by deserialization.
        /// </summary>
        [HiXClassId("VRLIJST_TREELAY")]
        [DataMember]
        public HiXObjectReference QuestionnaireItemId { get; private set; }

        [DataMember]
        public QuestionnaireResultModelItem InitialQuestionnaireResultItem { get; set; }

        [DataMember]
        public ItemPath ItemPath { get; set; }

        [DataMember]
        public bool IsHidden { get; set; }

        [DataMember]
        public bool QuestionnaireItemHasWizardRule { get; set; }

        [DataMember]
        public bool HasGlobalWizardRulesOnly { get; set; }

        [DataMember]
        public bool QuestionnaireItemHasCalculation { get; set; }

        [DataMember]
        public bool QuestionnaireItemIsTriggered { get; set; }

        [DataMember]
        public bool QuestionnaireItemHasWizardAction { get; set; }

        /// <summary>
        /// DataContractSerializer skips this initializer, so a deserialized item can have null here
        /// if the member is absent.
        /// </summary>
        [DataMember]
        public List<ItemPath> DependentItemPaths { get; set; } = new List<ItemPath>();

        /// <summary>
        /// ExtraData holds one of the KnownType subclasses of ExchangeableStepItemExtraData, or
        /// null.
        /// </summary>
        [DataMember]
        public ExchangeableStepItemExtraData ExtraData { get; set; }

        [DataMember]
        public string ControlId { get; set; }

        [DataMember]
        public bool IsTab { get; set; }
    }
}
