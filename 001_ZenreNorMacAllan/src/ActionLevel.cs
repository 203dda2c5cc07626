namespace ZenreNor.MacAllan
{
    /// <summary>
    /// The level of the action.
    /// </summary>
    public enum ActionLevel
    {
        /// <summary>
        /// A standard action.
        /// </summary>
        Standard = 0,

        /// <summary>
        /// An advanced action.
        /// </summary>
        Advanced = 1
    }
}
