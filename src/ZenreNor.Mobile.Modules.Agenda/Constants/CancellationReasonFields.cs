namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Fields related to cancellation reasons.
    /// </summary>
    internal class CancellationReasonFields
    {
        /// <summary>
        /// The description of the cancellation reason.
        /// </summary>
        public const string Description = "Omschrijving";
    }
}
