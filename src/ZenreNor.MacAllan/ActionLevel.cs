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
        Advanced = 1,

        /// <summary>
        /// A business action.
        /// </summary>
        Business,

        /// <summary>
        /// An action of normal level.
        /// </summary>
        Normal,

        /// <summary>
        /// An action of high level.
        /// </summary>
        High,
    }
}
