using System;

namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// Message that signals a succesful navigation to a view and viewmodel.
    /// </summary>
    internal sealed class NavigatedToViewMessage : IMessage
    {
        /// <summary>
        /// The target view and viewmodel.
        /// </summary>
        public IViewViewModelPair Target { get; }

        /// <summary>
        /// A null target is rejected, so subscribers can always read Target without a null check.
        /// </summary>
        public NavigatedToViewMessage(IViewViewModelPair target)
        {
            Target = target ?? throw new ArgumentNullException(nameof(target));
        }
    }
}
