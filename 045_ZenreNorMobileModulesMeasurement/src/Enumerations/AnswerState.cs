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
        NoAnswerSet
    }
}
