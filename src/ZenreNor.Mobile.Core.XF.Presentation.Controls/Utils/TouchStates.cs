 namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils
{
    /// <summary>
    ///     Provides possible EventArgs for the TouchStateEventHandler event.
    /// </summary>
    public enum TouchStates
    {
        /// <summary>
        ///     Default.
        /// </summary>
        Default,

        /// <summary>
        ///     Pressed.
        /// </summary>
        Pressed,

        /// <summary>
        ///     Released
        /// </summary>
        Released,

        /// <summary>
        ///     The finger touched the element.
        /// </summary>
        Down,

        /// <summary>
        ///     The finger left the element.
        /// </summary>
        Up,

        /// <summary>
        ///     The touch was taken over, e.g. by scrolling.
        /// </summary>
        Cancel,

        /// <summary>
        ///     The touch ended as a tap on the element.
        /// </summary>
        Ended
    }
}
