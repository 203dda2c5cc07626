namespace ZenreNor.MacAllan
{
    /// <summary>
    /// The answer to whether something can be done, with the reason when it cannot.
    /// </summary>
    public readonly struct CanInfo
    {
        /// <summary>
        /// An answer that allows the action, without a reason.
        /// </summary>
        public static CanInfo Yes { get; } = new CanInfo(true, string.Empty);

        /// <summary>
        /// Initializes a new instance of the <see cref="CanInfo"/> struct.
        /// </summary>
        /// <param name="can">Whether it can be done.</param>
        /// <param name="reason">Why it cannot be done.</param>
        public CanInfo(bool can, string reason)
        {
            Can = can;
            Reason = reason;
        }

        /// <summary>
        /// Gets whether it can be done.
        /// </summary>
        public bool Can { get; }

        /// <summary>
        /// Gets why it cannot be done.
        /// </summary>
        public string Reason { get; }
    }
}
