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
        Released
    }
}
