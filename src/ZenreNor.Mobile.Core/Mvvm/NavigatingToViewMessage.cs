using System;

namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// Message that signals that the current ViewModel is navigating to the target ViewModel a start and end of navigation event.
    /// </summary>
    internal sealed class NavigatingToViewMessage : IMessage
    {
        /// <summary>
        /// The target view and viewmodel.
        /// </summary>
        public IViewViewModelPair Target { get; }

        /// <summary>
        /// A null target is rejected here too, so handlers of this navigation message never get a
        /// missing Target.
        /// </summary>
        public NavigatingToViewMessage(IViewViewModelPair target)
        {
            Target = target ?? throw new ArgumentNullException(nameof(target));
        }
    }
}
