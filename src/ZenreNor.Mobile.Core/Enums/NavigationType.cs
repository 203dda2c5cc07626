namespace ZenreNor.Mobile.Core.Enums
{
    /// <summary>
    /// Options for the navigation type.
    /// </summary>
    public enum NavigationType
    {
        /// <summary>
        /// Push modal
        /// </summary>
        PushModal,

        /// <summary>
        /// Pop modal
        /// </summary>
        PopModal,
        Pop,
        Push,
    }
}
