/*
 * Message carrying a discarded view model; the constructor throws ArgumentNullException for null,
 * so ViewModel is never null.
 */
using System;

namespace ZenreNor.Mobile.Core.Mvvm
{
    internal sealed class ViewModelDiscardedMessage : IMessage
    {
        #region Construction

        public ViewModelDiscardedMessage(IViewModel viewModel)
        {
            ViewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        }

        #endregion Construction

        #region Properties

        public IViewModel ViewModel { get; }

        #endregion Properties
    }
}
