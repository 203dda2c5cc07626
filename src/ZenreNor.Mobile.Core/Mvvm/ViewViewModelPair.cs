using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// Simple view-view-model pair that generates the view-viewmodel on first request.
    /// </summary>
    public class ViewViewModelPair : ViewViewModelPair<IView, ViewModel>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="viewGenerator"></param>
        /// <param name="viewModelGenerator"></param>
        public ViewViewModelPair(Func<IView> viewGenerator, Func<ViewModel> viewModelGenerator) : base(viewGenerator, viewModelGenerator)
        {
        }
    }

    /// <summary>
    /// Simple View-viewmodel pair that generates the view-viewmodel pair on demand
    /// </summary>
    public class ViewViewModelPair<TView, TViewModel> : IViewViewModelPair where TView : IView where TViewModel : ViewModel, IViewModel
    {
        #region Private fields

        /// <summary>
        /// These Lazy fields are not readonly, because GenerateNewViewViewModel swaps them for
        /// fresh ones.
        /// </summary>
        private Lazy<TView> _view;
        private Lazy<TViewModel> _viewModel;

        /// <summary>
        /// The generators are kept so that a new Lazy can be built after a reset. The same
        /// delegates are reused on every regeneration.
        /// </summary>
        private readonly Func<TView> _viewGenerator;
        private readonly Func<TViewModel> _viewModelGenerator;

        //It is used to prevent creating the View-ViewModel multiple times due to concurrent access of the view (by tapping multiple times on the control quickly)
        private readonly object _generateLock = new object();

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new ViewViewModelPair instance.
        /// </summary>
        /// <param name="viewGenerator"></param>
        /// <param name="viewModelGenerator"></param>
        public ViewViewModelPair(Func<TView> viewGenerator, Func<TViewModel> viewModelGenerator)
        {
            // Nothing is created here. The view and view model are only built the first time View
            // or ViewModel is read.
            _view = new Lazy<TView>(viewGenerator);
            _viewModel = new Lazy<TViewModel>(viewModelGenerator);

            _viewGenerator = viewGenerator;
            _viewModelGenerator = viewModelGenerator;
        }

        #endregion

        #region Implementation of IViewViewModelPair

        /// <summary>
        /// Returns the View. Normally only called by the Navigation framework.
        /// </summary>
        IView IViewViewModelPair.View => View;

        /// <summary>
        /// Returns the ViewModel. Normally only called by the Navigation framework.
        /// </summary>
        IViewModel IViewViewModelPair.ViewModel => ViewModel;

        public TView View => _view.Value;

        public TViewModel ViewModel => _viewModel.Value;

        /// <summary>
        /// Called when new data is added, to reset the InitilizeOnTab viewmodels.
        /// Normally only called by the Navigation framework.
        /// </summary>
        void IViewViewModelPair.GenerateNewViewViewModel()
        {
            
            // The lock only guards the swap. Readers of View and ViewModel do not take it, so a
            // read during a reset may see either the old or the new Lazy.
            lock (_generateLock)
            {
                // A reset happens only when the view was created. If only the view model was
                // created, it is kept and not regenerated.
                if (_view.IsValueCreated)
                {
                    (_view.Value as IDisposable)?.Dispose();
                    // The view model is replaced together with the view, so that the pair stays
                    // matched.
                    _view = new Lazy<TView>(_viewGenerator);
                    _viewModel = new Lazy<TViewModel>(_viewModelGenerator);
                }
            }
        }

        /// <summary>
        /// Gets a boolean that indicates wether or not the View has been created.
        /// </summary>
        public bool IsViewCreated => _view.IsValueCreated;

        /// <summary>
        /// Initialize the ViewModel. Normally only called by the Navigation framework.
        /// When the ViewModel does not specify a method to determine a filter, the ViewModel will deal with is.
        /// </summary>
        async Task IViewViewModelPair.InitializeViewModelAsync()
        {
            // Reading ViewModel here creates the view model if it does not exist yet.
            var vm = ViewModel as ISupportsInitialization;
            
            // Skips view models that are already initialized or still initializing, so that a
            // repeated call does not start a second initialization.
            if (vm != null && !vm.IsInitialized && !vm.IsInitializing)
            {
                using (InitializationTracer.Start(ViewModel.GetType()))
                {
                    var taskCompletionSource = new TaskCompletionSource<bool>();
                    // The callback answers whether the view has a filter. The answer is produced
                    // through a TaskCompletionSource, because the view must be read on the UI
                    // thread.
                    await vm.InitializeAsync(() =>
                    {
                        ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() =>
                        {
                            // Reading View here can create the view, on the UI thread. A view that
                            // does not support filtering counts as having no filter.
                            if (View is ISupportsFilter viewWithFilter)                            
                                taskCompletionSource.SetResult(viewWithFilter.HasFilter);
                            else
                                taskCompletionSource.SetResult(false);
                        });

                        return taskCompletionSource.Task;
                    });
                }
            }
        }

        #endregion
    }
}
