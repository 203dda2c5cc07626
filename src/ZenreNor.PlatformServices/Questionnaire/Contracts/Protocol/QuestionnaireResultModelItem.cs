using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{

    /// <summary>
    ///     Contract that represents a questionnairer result item. Represents an answer to a question.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.example/platformservices/datacontract")]
    public sealed class QuestionnaireResultModelItem
    {
        /// <summary>
        ///     The ItemPath for this item
        /// </summary>
        [NonSerialized] private ItemPath _itemPath;

        /// <summary>
        ///     Reference to the parent answer of the current answerer
        /// </summary>
        private QuestionnaireResultModelItem _parent;

        /// <summary>
        ///     Gets or sets the answer options.
        /// </summary>
        /// <value>
        ///     The answer options.
        /// </value>
        private List<QuestionnaireResultModelItem> _answers;

        /// <summary>
        ///     Gets or sets the answer sibling options
        /// </summary>
        private List<TypedValueBase> _siblingAnswers;

        /// <summary>
        ///     Gets or sets the answer's identifier.
        /// </summary>
        /// <value>
        ///     The identifier.
        /// </value>
        private HiXObjectReference _answerId;

        /// <summary>
        ///     Gets or sets the questionnaire item identifier.
        /// </summary>
        /// <value>
        ///     The identifier.
        /// </value>
        private HiXObjectReference _questionnaireItemId;

        /// <summary>
        ///     Whether this instance has been deserialized.
        /// </summary>
        [NonSerialized] private bool _isDeserializing;

        /// <summary>
        ///     Initializes a new instance of the <see cref="QuestionnaireResultModelItem" /> class.
        /// </summary>
        public QuestionnaireResultModelItem()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="QuestionnaireResultModelItem" /> class.
        ///     Create a answer dummy with only the QuestionnaireItemId as valid value
        /// </summary>
        /// <param name="questionnaireItemId">The questionnaire item id.</param>
        public QuestionnaireResultModelItem(HiXObjectReference questionnaireItemId)
        {
            // Creates an answer dummy. A null id is not checked here, unlike in the property
            // setter.
            _questionnaireItemId = questionnaireItemId;
        }

        /// <summary>
        ///     Called when deserialization for QuestionnaireResultModelItem starts.
        /// </summary>
        /// <param name="context">The context.</param>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _isDeserializing = true;
        }

        /// <summary>
        ///     Called when deserialization for QuestionnaireResultModelItem completes.
        /// </summary>
        /// <param name="context">The context.</param>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Parent is not serialized, so after deserialization each direct child is linked back
            // to this item. Children link their own children in their own callbacks.
            _isDeserializing = false;

            //Update the parent for the _answers
            if (Answers != null)
            {
                foreach (QuestionnaireResultModelItem item in Answers)
                {
                    item.Parent = this;
                }
            }
        }

        /// <summary>
        ///     Finds the answer.
        /// </summary>
        /// <param name="itemPath">The item path.</param>
        /// <returns>The matching answer or <c>null</c>.</returns>
        public QuestionnaireResultModelItem FindAnswer(ItemPath itemPath)
        {
            // Throws when ItemPath is null, which happens when QuestionnaireItemId is null.
            if (ItemPath.Equals(itemPath))
            {
                return this;
            }

            if (Answers != null)
            {
                // Searches only direct children, not deeper levels. A null itemPath returns null
                // here only after the check above fails.
                return Answers.Find(answer => itemPath.Equals(answer.ItemPath));
            }

            return null;
        }

        /// <summary>
        ///     Adds the specified item answer.
        /// </summary>
        /// <param name="item">The item answer.</param>
        public void Add(QuestionnaireResultModelItem item)
        {
            // The added item is linked to this item as its parent, so its ItemPath includes the
            // parent segments.
            if (item == null) throw new ArgumentNullException("item");

            if (_answers == null)
                _answers = new List<QuestionnaireResultModelItem>();

            item.Parent = this;
            _answers.Add(item);
        }

        public void AddSiblingAnswerValue(TypedValueBase item)
        {
            if (item == null) throw new ArgumentNullException("item");

            if (_siblingAnswers == null)
            {
                _siblingAnswers = new List<TypedValueBase>();
            }

            _siblingAnswers.Add(item);
        }

        /// <summary>
        ///     Determines whether the corresponding question on the server is a list.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if it a list; otherwise, <c>false</c>.
        /// </returns>
        public bool IsList()
        {
            // A list has child answers but no value of its own. An item with both null counts as
            // no list.
            return Answer == null && Answers != null;
        }

        /// <summary>
        ///     Gets the parent for the current navigation step.
        /// </summary>
        /// <value>The parent.</value>
        public QuestionnaireResultModelItem Parent
        {
            get { return _parent; }
            // Only the assembly sets this, mainly through the deserialization callback.
            internal set { _parent = value; }
        }

        /// <summary>
        ///     Gets the question item.
        /// </summary>
        /// <value>The question item.</value>
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference QuestionnaireItemId
        {
            get { return _questionnaireItemId; }
            set
            {
                // Null is allowed only while deserializing, so a missing id on the wire leaves the
                // reference null.
                if (!_isDeserializing && value == null) throw new ArgumentNullException("questionnaireItemId");
                _questionnaireItemId = value;
            }
        }

        /// <summary>
        ///     Gets or sets the answer.
        /// </summary>
        /// <value>
        ///     The answer.
        /// </value>
        [DataMember]
        public TypedValueBase Answer { get; set; }

        /// <summary>
        ///     The AnswerState is used to show the client which answers are changed by the user.
        ///     An 'answer-dummy' is an answer that does not (yet) exist in the answer set.
        ///     An answer dummy could have an answerState NEW, indicating that the users initiated this but did not entered an
        ///     answer yet.
        ///     Should be null for old answers from the backend, but the client know's to convert an absent state to state UNCHANGED
        /// </summary>
        [DataMember]
        public AnswerClientState AnswerState { get; set; }

        /// <summary>
        ///     Gets or sets the answer's identifier.
        /// </summary>
        /// <value>
        ///     The identifier.
        /// </value>
        [HiXClassId(ClassIds.Answer)]
        [DataMember]
        public HiXObjectReference AnswerId
        {
            get { return _answerId; }
            set { _answerId = value; }
        }

        /// <summary>
        ///     Gets or sets the answer options.
        /// </summary>
        /// <value>
        ///     The answer options.
        /// </value>
        [DataMember]
        public List<QuestionnaireResultModelItem> Answers
        {
            get { return _answers; }
            set { _answers = value; }
        }

        /// <summary>
        ///     Gets or sets the answer sibling options
        /// </summary>
        [DataMember]
        public List<TypedValueBase> SiblingAnswers
        {
            get { return _siblingAnswers; }
            // The private setter still lets the serializer fill the list. Code adds values through
            // AddSiblingAnswerValue.
            private set { _siblingAnswers = value; }
        }

        /// <summary>
        ///     The ItemPath for this item
        /// </summary>
        public ItemPath ItemPath
        {
            // Computed once and cached. Changing Parent or QuestionnaireItemId afterwards does not
            // update the path.
            get
            {
                if (_itemPath != null)
                {
                    return _itemPath;
                }

                if (QuestionnaireItemId != null)
                {
                    // The segment is the JSON of ObjectIds, the same form FindAnswer in
                    // QuestionnaireResultModel compares against.
                    string id = JsonUtilities.Default.Serialize(QuestionnaireItemId.ObjectIds);
                    if (Parent != null)
                    {
                        if (Parent.ItemPath != null)
                        {
                            // Extends the parent's path, so the path grows with depth: a
                            // grandchild has three segments.
                            _itemPath = new ItemPath(Parent.ItemPath, id);
                        }
                        else
                        {
                            _itemPath = new ItemPath(id);
                        }
                    }
                    else
                    {
                        _itemPath = new ItemPath(id);
                    }
                }

                // Stays null when QuestionnaireItemId is null, and is then recomputed on each
                // access.
                return _itemPath;
            }
        }

        /// <summary>
        ///     Identifies the visibility state of the element, resolved by client itself, the server just sends default value
        /// </summary>
        [DataMember] public bool IsVisible { get; set; }

        [DataMember] public WizardPropertiesModel WizardProperties { get; set; }
    }

    /// <summary>
    /// All flags except ConditionComplies travel as strings, not booleans.
    /// </summary>
    [DataContract]
    public class WizardPropertiesModel
    {
        [DataMember] public string IsEditable { get; set; }

        [DataMember] public string IsAvailable { get; set; }

        [DataMember] public string IsVisible { get; set; }

        [DataMember] public string IsTriggersEnabled { get; set; }

        [DataMember] public string IsFinal { get; set; }

        [DataMember] public string ShouldShowColor { get; set; }

        [DataMember] public string Color { get; set; }

        [DataMember] public string IsRequired { get; set; }

        [DataMember] public bool ConditionComplies { get; set; }
    }
}
