/*
 * Action result that hands back factories for a view and its view model instead of built objects.
 * Execute wraps them in a ViewViewModelPair. The view-model factory is wrapped so each model it
 * creates gets this result's ActionExecutingContext. ViewResult<TView> supplies the view factory
 * by asking IViewService for TView.
 */
using ZenreNor.MacAllan.Bridge;
using ZenreNor.Mobile.Core;
using System;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.MacAllan
{
    public class ViewResult : IActionResult<IViewViewModelPair>
    {
        #region Constructor

        public ViewResult(Func<IView> createView, Func<ViewModel> createViewModel)
        {
            _createView = createView ?? throw new ArgumentNullException(nameof(createView));
            _createViewModel = createViewModel ?? throw new ArgumentNullException(nameof(createViewModel));
        }

        #endregion

        public IActionExecutingContext ActionExecutingContext { get; set; }

        public bool IsDelayedResult { get; }

        #region IActionResult<IViewViewModelPair> Members

        public IViewViewModelPair Execute()
        {
            return new ViewViewModelPair(_createView, CreateViewModel);
        }

        private ViewModel CreateViewModel()
        {
            ViewModel viewModel = _createViewModel();
            // The context is read when the factory runs, not when Execute runs, so a context set
            // after Execute still reaches the model.
            viewModel.ActionExecutingContext = ActionExecutingContext;
            return viewModel;
        }

        #endregion

        #region Fields

        private readonly Func<IView> _createView;
        private readonly Func<ViewModel> _createViewModel;

        #endregion
    }

    public sealed class ViewResult<TView> : ViewResult where TView : class, IView
    {
        #region Construction

        public ViewResult(Func<ViewModel> createViewModel)
            : base(() => ServiceLocator.Default.GetService<IViewService>().GetView<TView>(), createViewModel)
        {
        }

        #endregion
    }
}
