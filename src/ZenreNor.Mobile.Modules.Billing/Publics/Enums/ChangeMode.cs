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
        /// The act is edited (the overview's edit action); the user may pick delete instead.
        /// </summary>
        Change,

        /// <summary>
        /// The act is edited: the same as Change.
        /// </summary>
        Edit = Change,

        /// <summary>
        /// The act is deleted.
        /// </summary>
        Delete
    }
}
