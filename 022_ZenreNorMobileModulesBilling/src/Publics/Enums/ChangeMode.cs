namespace ZenreNor.Mobile.Modules.Billing.Publics.Enums
{
    /// <summary>
    /// What the act edit view does with an act.
    /// </summary>
    public enum ChangeMode
    {
        /// <summary>
        /// Not known; nothing can be committed.
        /// </summary>
        Unknown,

        /// <summary>
        /// The user picks whether to edit or delete the act.
        /// </summary>
        Change,

        /// <summary>
        /// The act is edited.
        /// </summary>
        Edit,

        /// <summary>
        /// The act is deleted.
        /// </summary>
        Delete
    }
}
