using System;

namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Event args for the <see cref="IViewModel.Discarding"/> methods on <see cref="IViewModel"/>
    /// </summary>
    public class DiscardViewModelEventArgs : EventArgs
    {
        /// <summary>
        /// Gets/sets a value indicating whether this discarding event has been canceled.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
