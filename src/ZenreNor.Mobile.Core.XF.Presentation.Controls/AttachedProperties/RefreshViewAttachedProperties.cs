using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties
{
    /// <summary>
    /// Lets a RefreshView take its Command from the view model's RefreshAsync, through a controller
    /// attached to the view.
    /// </summary>
    public class RefreshViewAttachedProperties
    {
        /// <summary>
        /// Attached property for RefreshViewController.
        /// </summary>
        private static readonly BindableProperty RefreshViewControllerProperty = BindableProperty.CreateAttached(
            "RefreshViewController",
            typeof(RefreshViewController),
            typeof(RefreshView),
            null,
            defaultValueCreator: b => new RefreshViewController((RefreshView)b));

        /// <summary>
        /// Attached property that indicates whether the view model RefreshCommand should be used as RefreshView Command.
        /// </summary>
        public static readonly BindableProperty IsViewModelRefreshCommandEnabledProperty = BindableProperty.CreateAttached(
            "IsViewModelRefreshCommandEnabled", typeof(bool), typeof(RefreshView), false, propertyChanged: (b, o, n) => { var controller = GetRefreshViewController(b); });

        /// <summary>
        /// Attached property that indicates whether the RefreshView should be hidden on scroll down action.
        /// </summary>
        public static readonly BindableProperty IsHideOnScrollEnabledProperty = BindableProperty.CreateAttached(
	        "IsHideOnScrollEnabled", typeof(bool), typeof(RefreshView), true, propertyChanged: (b, o, n) => { var controller = GetRefreshViewController(b); });

        /// <summary>
        /// Gets the <see cref="RefreshViewController"/> for a specified bindable object.
        /// </summary>
        internal static RefreshViewController GetRefreshViewController(BindableObject bindable)
        {
            // The first read runs the default value creator, which builds the controller and
            // subscribes it to the view's PropertyChanged.
            return (RefreshViewController)bindable.GetValue(RefreshViewControllerProperty);
        }

        /// <summary>
        /// Gets a value indicating whether the view model RefreshCommand should be used as RefreshView Command.
        /// </summary>
        public static bool GetIsViewModelRefreshCommandEnabled(RefreshView refreshView)
        {
            return (bool)refreshView.GetValue(IsViewModelRefreshCommandEnabledProperty);
        }

        /// <summary>
        /// Sets a value indicating whether the view model RefreshCommand should be used as RefreshView Command.
        /// </summary>
        public static void SetIsViewModelRefreshCommandEnabled(RefreshView refreshView, bool value)
        {
            refreshView.SetValue(IsViewModelRefreshCommandEnabledProperty, value);
        }

        /// <summary>
        /// Gets a value indicating whether the auto-hide RefreshView should be hidden on scroll down.
        /// </summary>
        public static bool GetIsHideOnScrollEnabled(RefreshView refreshView)
        {
	        return (bool)refreshView.GetValue(IsHideOnScrollEnabledProperty);
        }

        /// <summary>
        /// Sets a value indicating whether the auto-hide RefreshView should be hidden on scroll down.
        /// </summary>
        public static void SetIsHideOnScrollEnabled(RefreshView refreshView, bool value)
        {
	        refreshView.SetValue(IsHideOnScrollEnabledProperty, value);
        }

        /// <summary>
        /// Handles RefreshView attached properties and add related functionality.
        /// </summary>
        internal class RefreshViewController
        {
            private readonly RefreshView _refreshView;

            /// <summary>
            /// Marks the controller's own Command assignment, so OnPropertyChanged doesn't treat it
            /// as an outside change and throw.
            /// </summary>
            private bool _isUpdatingCommand;

            /// <summary>
            /// The Command value the controller itself last assigned.
            /// </summary>
            private ICommand _ownCommand;

            internal RefreshViewController(RefreshView refreshView)
            {
                _refreshView = refreshView;

                _refreshView.PropertyChanged += OnPropertyChanged;
            }

            /// <summary>
            /// Gets a value indicating whether the view model RefreshCommand should be used as RefreshView Command.
            /// </summary>
            public bool IsViewModelRefreshCommandEnabled => GetIsViewModelRefreshCommandEnabled(_refreshView);

            /// <summary>
			/// Gets a value indicating whether the auto-hide RefreshView should be hidden on scroll down.
			/// </summary>
	        public bool IsHideOnScrollEnabled => GetIsHideOnScrollEnabled(_refreshView);

            private void SetupRefreshCommand()
            {
                // Command has a single owner. If anything other than this controller has already set
                // it, setup throws rather than replacing it.
                if (_refreshView.Command != null && !ReferenceEquals(_refreshView.Command, _ownCommand))
                    throw new Exception("Command property has already been set.");

                // Assigning Command raises PropertyChanged synchronously into OnPropertyChanged,
                // so the flag must be set before that assignment.
                _isUpdatingCommand = true;

                try
                {
                    // CanExecute is false while IsRefreshing is true, so a pull during a running
                    // refresh starts no second one. BindingContext is read when the command runs,
                    // not here.
                    _refreshView.Command = _ownCommand = IsViewModelRefreshCommandEnabled
                        ? new AsyncCommand(_ => RefreshDataProviderAsync(_refreshView.BindingContext as IViewModel), obj => !_refreshView.IsRefreshing)
                        : null;
                }
                finally
                {
                    _isUpdatingCommand = false;
                }
            }

            /// <summary>
            /// Casts the BindingContext into an instance of <see cref="IViewModel"/> and calls RefreshAsync method.
            /// </summary>
            private async Task RefreshDataProviderAsync(IViewModel viewModel)
            {
                // Null when BindingContext is missing or isn't an IViewModel.
                if (viewModel == null)
                    throw new Exception("BindingContext property must be type of ViewModel.");

                _refreshView.IsRefreshing = true;

                try
                {
                    // The view model must also implement ISupportsRefresh, or this cast throws.
                    await viewModel.RefreshAsync();
                }
                finally
                {
                    // Runs even when RefreshAsync throws, so the indicator clears and CanExecute
                    // is re-queried whenever Command is that Command type.
                    _refreshView.IsRefreshing = false;
                    (_refreshView.Command as ZenreNor.Mobile.Core.Commands.Command)?.InvalidateCanExecute();
                }
            }

            private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // While the flag is on, any outside change to Command throws. Only the
                // controller's own assignment is exempt.
                if (e.PropertyName == RefreshView.CommandProperty.PropertyName && IsViewModelRefreshCommandEnabled && !_isUpdatingCommand)
                    throw new Exception("IsViewModelRefreshCommandEnabled property is enabled.");

                if (e.PropertyName == IsViewModelRefreshCommandEnabledProperty.PropertyName)
                    SetupRefreshCommand();
            }
        }
    }
}
