namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Models.Enums
{
    /// <summary>
    /// The state of a what's new message, as shown by its icon.
    /// </summary>
    public enum WhatsNewStatus
    {
        /// <summary>
        /// The message is not read.
        /// </summary>
        UnRead,

        /// <summary>
        /// The message is read.
        /// </summary>
        Read,

        /// <summary>
        /// The message is approved.
        /// </summary>
        Approved,

        /// <summary>
        /// The message is marked for follow up.
        /// </summary>
        FollowUp
    }
}
