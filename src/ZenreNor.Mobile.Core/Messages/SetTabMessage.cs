namespace ZenreNor.Mobile.Core.Messages
{
    /// <summary>
    /// Message that is sent to make the shell show the tab at the given index.
    /// </summary>
    public sealed class SetTabMessage : IMessage
    {
        /// <summary>
        /// Creates the message for the tab at the given index.
        /// </summary>
        public SetTabMessage(int tab)
        {
            Tab = tab;
        }

        /// <summary>
        /// Gets the index of the tab to show.
        /// </summary>
        public int Tab { get; }
    }
}
