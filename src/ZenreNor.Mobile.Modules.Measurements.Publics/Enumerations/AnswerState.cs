namespace ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations
{
    /// <summary>
    /// Says whether an answer set is already saved, still waiting to be saved, or absent.
    /// </summary>
    public enum AnswerState
    {
        /// <summary>
        /// Saved answer set was found
        /// </summary>
        SavedAnswerSet,

        /// <summary>
        /// Savable answer set was found
        /// </summary>
        PendingSaveAnswerSet,

        /// <summary>
        /// No answer set was found
        /// </summary>
        NoAnswerSet,

        /// <summary>
        /// An answer set is loaded: the pending one that still has to be saved.
        /// </summary>
        AnswerSetExists = PendingSaveAnswerSet,

        /// <summary>
        /// Only the id of a saved answer set is known.
        /// </summary>
        AnswerSetIdExists = SavedAnswerSet,

        /// <summary>
        /// Neither an answer set nor its id is known.
        /// </summary>
        NoAnswers = NoAnswerSet,

        /// <summary>
        /// The pending answer set, to be posted or edited before posting.
        /// </summary>
        NewAnswerSet = PendingSaveAnswerSet,

        /// <summary>
        /// The saved answer set, edited through its id.
        /// </summary>
        EditableAnswerset = SavedAnswerSet,

        /// <summary>
        /// No answer set yet, so a new one is added for the questionnaire.
        /// </summary>
        DefaultQuestionnaire = NoAnswerSet
    }
}
