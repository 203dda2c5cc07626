using System;

namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Event args for the <see cref="IViewModel.Committing"/> methods on <see cref="IViewModel"/>
    /// </summary>
    public class CommitViewModelEventArgs : EventArgs
    {
        /// <summary>
        /// Gets/sets a value indicating whether this committing event has been canceled.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
