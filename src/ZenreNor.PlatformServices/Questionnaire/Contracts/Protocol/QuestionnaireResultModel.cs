using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
    /// <summary>
    ///     Contract that represents a summary of an existing questionnairer result. Summaries are used in the detail screen for
    ///     example.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.example/platformservices/datacontract")]
    public sealed class QuestionnaireResultModel
    {
        /// <summary>
        /// Stays null until the first Add or until a list is assigned or deserialized, so callers
        /// must handle a null Answers.
        /// </summary>
        private List<QuestionnaireResultModelItem> _answers;

        /// <summary>
        ///     Gets or sets the related object identifier.
        /// </summary>
        /// <value>The identifier.</value>
        private HiXObjectReference _listId;

        /// <summary>
        ///     Gets or sets the questionnaire identifier.
        /// </summary>
        /// <value>The questionnaire identifier.</value>
        private HiXObjectReference _startableQuestionnaireId;

        /// <summary>
        ///     Gets or sets the object identifier.
        /// </summary>
        /// <value>The object identifier.</value>
        private HiXObjectReference _objectId;

        /// <summary>
        ///     Gets or sets the last item path concept.
        /// </summary>
        /// <value>The last item path concept.</value>
        private ItemPath _lastItemPathConcept;

        /// <summary>
        ///     Whether this instance has been deserialized.
        /// </summary>
        [NonSerialized] private bool _isDeserializing;

        /// <summary>
        ///     Gets or sets the related object identifier.
        /// </summary>
        /// <value>The related object identifier.</value>
        private HiXObjectReference _relatedObjectId;

        /// <summary>
        /// Serialized through the field under the name "FormDateTime", because the property below
        /// carries no DataMember attribute.
        /// </summary>
        [DataMember(Name = "FormDateTime")] private DateTime _formDateTime;

        /// <summary>
        ///     Initializes a new instance of the <see cref="QuestionnaireResultModel" /> class.
        /// </summary>
        public QuestionnaireResultModel()
        {
            // Defaults to local creation time. Data contract deserialization does not run
            // constructors, so a deserialized instance holds only the wire value.
            _formDateTime = DateTime.Now;
        }

        /// <summary>
        /// Raises the flag so the setters of ListId and StartableQuestionnaireId accept null while
        /// the serializer fills members that are missing or null on the wire.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _isDeserializing = true;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // From here on the null checks in the setters apply again to ordinary callers.
            _isDeserializing = false;
        }

        /// <summary>
        ///     Gets or sets the related object identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference ListId
        {
            get { return _listId; }
            set
            {
                // Null is rejected only outside deserialization, so an incoming message may carry
                // a null ListId but code cannot assign one.
                if (!_isDeserializing && value == null)
                    throw new ArgumentException("listId");
                _listId = value;
            }
        }

        /// <summary>
        ///     Gets or sets the questionnaire identifier.
        /// </summary>
        /// <value>The questionnaire identifier.</value>
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference StartableQuestionnaireId
        {
            get { return _startableQuestionnaireId; }
            set
            {
                if (!_isDeserializing && value == null)
                    throw new ArgumentException("_startableQuestionnaireId");
                _startableQuestionnaireId = value;
            }
        }

        /// <summary>
        ///     Gets or sets the related object identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference RelatedObjectId
        {
            get { return _relatedObjectId; }
            set { _relatedObjectId = value; }
        }

        /// <summary>
        ///     Gets or sets whether the questionnaire in its entirety has been completed during the last completion of the
        ///     questionnaire.
        /// </summary>
        /// <value>True if final.</value>
        [DataMember]
        public bool IsFinal { get; set; }

        /// <summary>
        ///     Represents whether the questionnaire result already exists on the backend
        /// </summary>
        /// <value>True if existing.</value>
        [DataMember]
        public bool IsExisting { get; set; }

        /// <summary>
        ///     Represents if the questionnaire result has expired.
        /// </summary>
        /// <value>True if expired.</value>
        [DataMember]
        public bool IsExpired { get; set; }

        /// <summary>
        ///     Gets or sets the object identifier.
        /// </summary>
        /// <value>The object identifier.</value>
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference ObjectId
        {
            get { return _objectId; }
            set { _objectId = value; }
        }

        /// <summary>
        ///     Gets or sets the date time.
        /// </summary>
        /// <value>The date time.</value>
        public DateTime FormDateTime
        {
            get { return _formDateTime; }
            set { _formDateTime = value; }
        }

        /// <summary>
        /// The top level of the answer tree. Nested answers hang under each item's own Answers
        /// list.
        /// </summary>
        [DataMember]
        public List<QuestionnaireResultModelItem> Answers
        {
            get { return _answers; }
            set { _answers = value; }
        }

        /// <summary>
        ///     Gets or sets whether live calculations are supported.
        /// </summary>
        /// <value>True if supported.</value>
        [DataMember]
        public bool SupportsLiveCalculations { get; set; }

        /// <summary>
        ///     Gets or sets whether editing measurement date times is supported in the user interface.
        /// </summary>
        /// <value>True if supported.</value>
        [DataMember]
        public bool? SupportsMeasurementEditableDateTime { get; set; }

        /// <summary>
        ///     Gets or sets whether the questionnaire results has internal draft.
        /// </summary>
        /// <value>True if a draft linked object exists.</value>
        [DataMember]
        public bool HasDraftLinkedObject { get; set; }

        /// <summary>
        ///     Gets or sets whether the questionnaire results has already an initialized Answer set
        /// </summary>
        /// <value>True if initialized.</value>
        [DataMember]
        public bool HasInitializedAnswerSet { get; set; }

        /// <summary>
        ///     Adds a answer to the answer list.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Add(QuestionnaireResultModelItem item)
        {
            // Lazily creates the list so that an instance with no answers serializes without an
            // empty collection.
            if (item == null) throw new ArgumentNullException("item");

            if (_answers == null)
                _answers = new List<QuestionnaireResultModelItem>();

            _answers.Add(item);
        }

        /// <summary>
        ///     Gets or sets the last item path concept.
        /// </summary>
        /// <value>The last item path concept.</value>
        [DataMember]
        public ItemPath LastItemPathConcept
        {
            get { return _lastItemPathConcept; }
            set
            {
                _lastItemPathConcept = value;
            }
        }

        /// <summary>
        ///     Searches the stack of answers for the given item path.
        /// </summary>
        /// <param name="fullPathToAnswer">The answer path to search for.</param>
        /// <returns>The corresponding answer or <c>null</c> if not existing.</returns>
        public QuestionnaireResultModelItem FindAnswer(ItemPath fullPathToAnswer)
        {
            if (fullPathToAnswer == null) throw new ArgumentNullException("fullPathToAnswer cannot be null");

            // The path carries its own cursor. Resetting it starts the search at the root segment
            // however a previous search left it.
            fullPathToAnswer.Reset();
            return FindAnswer(fullPathToAnswer, Answers);
        }

        private QuestionnaireResultModelItem FindAnswer(ItemPath fullPath, List<QuestionnaireResultModelItem> answers)
        {
            string currentIndentifier = fullPath.CurrentItem;

            if (answers != null)
            {
                foreach (QuestionnaireResultModelItem answer in answers)
                {
                    // Each segment is compared against the JSON serialization of the item's
                    // ObjectIds, so a segment only matches if it was built the same way, as the
                    // ItemPath getter of QuestionnaireResultModelItem does.
                    if (string.Equals(JsonUtilities.Default.Serialize(answer.QuestionnaireItemId.ObjectIds), currentIndentifier))
                    {
                        // When the path has more segments, the search descends into this answer.
                        // The first sibling with a matching id wins.
                        if (fullPath.HasNext)
                        {
                            // A path that goes deeper than the stored tree returns null and does
                            // not fall back to this answer.
                            if (answer.Answers == null || answer.Answers.Count == 0)
                            {
                                return null;
                            }

                            // Advances the shared cursor before recursing, so the next level
                            // compares against the following segment.
                            fullPath.Next();

                            return FindAnswer(fullPath, answer.Answers);
                        }
                        return answer;
                    }
                }
            }

            // Also reached when answers is null or when no sibling matches the current segment.
            return null;
        }
    }
}
