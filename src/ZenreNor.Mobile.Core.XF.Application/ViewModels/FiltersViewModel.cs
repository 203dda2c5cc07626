/*
 * Runs a modal filter page for a caller-supplied title and filters object, and hands the outcome
 * back through two caller-supplied actions. Committing invokes the apply action and discarding
 * invokes the discard action, each before the base flow continues. Discarding never asks for
 * confirmation.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    /// <summary>
    /// ViewModel to use for filtering data.
    /// </summary>
    internal class FiltersViewModel : ViewModel
    {
        public string Title { get; }
        public object FiltersRoot { get; }

        private readonly Action _applyAction;
        private readonly Action _discardAction;

        public FiltersViewModel(string title, object filtersRoot, Action applyAction, Action discardAction)
        {
            // Sign-in is required only if a user was already signed in when the page was built;
            // otherwise the page opens without one.
            IsUserAuthenticationRequired = ServiceLocator.Default.GetService<IAuthenticationService>().IsAuthenticated;

            Mode = ViewModelMode.Modal;

            Title = title;
            FiltersRoot = filtersRoot;

            _applyAction = applyAction;
            _discardAction = discardAction;
        }

        /// <inheritdoc />
        protected override Task CommitAsync(CommitViewModelEventArgs e)
        {
            // A null action is skipped, and the base commit still runs.
            _applyAction?.Invoke();
            return base.CommitAsync(e);
        }

        /// <inheritdoc />
        protected override Task DiscardAsync(DiscardViewModelEventArgs e)
        {
            _discardAction?.Invoke();
            return base.DiscardAsync(e);
        }

        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            // We never require confirmation to discard modifications to this simple filters page.
            return Task.FromResult(ConfirmationResult.CreateConfirmed());
        }
    }
}
