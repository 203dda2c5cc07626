/*
 * Message carrying a committed view model; the constructor throws ArgumentNullException for null,
 * so ViewModel is never null.
 */
namespace ZenreNor.Mobile.Core.Mvvm
{
    internal sealed class ViewModelCommittedMessage : IMessage
    {
        #region Construction

        public ViewModelCommittedMessage(IViewModel viewModel)
        {
            ViewModel = viewModel ?? throw new System.ArgumentNullException(nameof(viewModel));
        }

        #endregion Construction

        #region Properties

        public IViewModel ViewModel { get; }

        #endregion Properties
    }
}
