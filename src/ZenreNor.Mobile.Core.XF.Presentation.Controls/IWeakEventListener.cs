 using System;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// Allows receiving events which are managed by the <see cref="WeakEventManager"/>.
    /// </summary>
    internal interface IWeakEventListener
    {
        /// <summary>Receives events from the centralized event manager.</summary>
        /// <returns>
        /// <see langword="true" /> if the listener handled the event; otherwise,
        /// <see langword="false" />.
        /// </returns>
        /// <param name="managerType">The type of the <see cref="WeakEventManager"/> calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e);
    }
}
