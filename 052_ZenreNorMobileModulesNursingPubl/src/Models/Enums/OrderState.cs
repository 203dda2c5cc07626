namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums
{
    /// <summary>
    /// State of a nursing plan task.
    /// </summary>
    public enum OrderState
    {
        /// <summary>
        /// Open.
        /// </summary>
        Open = 1,

        /// <summary>
        /// Stopped.
        /// </summary>
        Stopped = 2,

        /// <summary>
        /// Completed.
        /// </summary>
        Completed = 3,

        /// <summary>
        /// Canceled.
        /// </summary>
        Canceled = 4
    }
}
