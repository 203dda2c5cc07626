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
        Canceled = 4,

        /// <summary>
        /// Canceled; the same state as <see cref="Canceled"/>, under the name the order handlers use.
        /// </summary>
        Cancelled = Canceled,

        /// <summary>
        /// Required: the order still has to be carried out.
        /// </summary>
        Required = 5,

        /// <summary>
        /// Cancellation of the order has been requested.
        /// </summary>
        RequestCancel = 6,

        /// <summary>
        /// Authorised.
        /// </summary>
        Authorised = 7,

        /// <summary>
        /// Rejected.
        /// </summary>
        Rejected = 8,

        /// <summary>
        /// Taped.
        /// </summary>
        Taped = 9,

        /// <summary>
        /// Active.
        /// </summary>
        Active = 10
    }
}
