/*
 * Tracks which main views and view models are on screen, and keeps a list of modal pages that were
 * set aside. NotifyViewAppearing and NotifyViewDisappearing add or remove entries in the two
 * active lists, broadcast a message and call the view model's hook. MinimizePageAsync pops the top
 * modal page into the minimized list, and MaximizePageAsync pushes it back.
 * TryReactivateActiveView searches both stores to decide whether a navigation request can be met
 * by an existing view instead of a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Application
{
    internal sealed class ViewManager : IViewManager
    {
        private bool _isMinimalizedPagesAllowed;

        public bool IsMinimalizedPagesAllowed
        {
            get => _isMinimalizedPagesAllowed;

            set
            {
                // Any real change of the flag, on or off, disposes and drops every minimized page;
                // setting the same value keeps them.
                if (_isMinimalizedPagesAllowed != value)
                {
                    _isMinimalizedPagesAllowed = value;
                    // The double cast is needed because Dispose is implemented explicitly on
                    // MinimalizedPage. It relies on MinimizePageAsync being the only place that
                    // adds entries, and it adds a MinimalizedPage each time.
                    foreach (var minimalizedPage in _minimalizedPages) ((IDisposable)(MinimalizedPage)minimalizedPage).Dispose();
                    _minimalizedPages.Clear();
                }
            }
        }

        /// <summary>
        /// When no messaging service is registered, the appearing and disappearing messages are
        /// skipped.
        /// </summary>
        private static IMessagingService MessagingService =>
            ServiceLocator.Default.GetOptionalService<IMessagingService>();

        public IEnumerable<IView> GetActiveViews()
        {
            return _activeViews;
        }

        public IEnumerable<IViewModel> GetActiveViewModels()
        {
            return _activeViewModels;
        }

        public ReadOnlyObservableCollection<IMinimalizedPage> GetMinimalizedPages()
        {
            return new ReadOnlyMinimalizedPageCollection(_minimalizedPages);
        }

        public void NotifyViewAppearing(IView view)
        {
            // Views that do not implement ISupportsViewManager, or are not the main active view,
            // are ignored entirely.
            if (!(view is ISupportsViewManager supportsViewManager) || !supportsViewManager.IsMainActiveView)
                return;

            AddActiveView(view);
            MessagingService?.Send(new ViewAppearingMessage(view), view);

            if (((BindableObject)view).BindingContext is IViewAppearingAware viewAppearingAwareViewModel)
                viewAppearingAwareViewModel.OnViewAppearing();
        }

        public void NotifyViewDisappearing(IView view)
        {
            if (!(view is ISupportsViewManager supportsViewManager) || !supportsViewManager.IsMainActiveView)
                return;

            RemoveActiveView(view);
            MessagingService?.Send(new ViewDisappearingMessage(view), view);

            if (((BindableObject)view).BindingContext is IViewDisappearingAware viewDisappearingAwareViewModel)
                viewDisappearingAwareViewModel.OnViewDisappearing();
        }

        private void AddActiveView(IView view)
        {
            // Adding does not remove duplicates, so a view that appears twice is listed twice;
            // RemoveAll in RemoveActiveView clears every copy at once.
            _activeViews.AddRange(GetViews(view));
            _activeViewModels.AddRange(GetViewModels(view));
        }

        private void RemoveActiveView(IView view)
        {
            var views = GetViews(view).ToList();
            _activeViews.RemoveAll(v => views.Contains(v));

            var viewModels = GetViewModels(view).ToList();
            _activeViewModels.RemoveAll(vm => viewModels.Contains(vm));
        }

        private IEnumerable<IView> GetViews(IView view)
        {
            yield return view;
        }

        private IEnumerable<IViewModel> GetViewModels(IView view)
        {
            // A null binding context yields a null entry; a non-null one that is not an IViewModel
            // makes the cast throw.
            yield return (IViewModel)((BindableObject)view).BindingContext;
        }

        public bool TryReactivateActiveView(IActionExecutingContext context)
        {
            var actionExecutingContextComparer = new ActionExecutingContextComparer();
            _ = (ICoreNavigationService)ServiceLocator.Default.GetService<INavigationService>();

            // A view model already on screen with a matching context means the request is already
            // met, so nothing is navigated.
            var activeViewModel = GetActiveViewModels().FirstOrDefault(vm => actionExecutingContextComparer.Equals(vm?.ActionExecutingContext, context));
            if (activeViewModel != null)
            {
                return true;
            }

            foreach (var minimalizedPage in _minimalizedPages.Cast<MinimalizedPage>())
            {
                var minimalizedViewModel = minimalizedPage.GetViewModels().FirstOrDefault(vm => actionExecutingContextComparer.Equals(vm?.ActionExecutingContext, context));
                if (minimalizedViewModel != null)
                {
                    // The restore starts without being awaited, so true is returned before the
                    // page is back on the modal stack.
                    _ = this.MaximizePageAsync(minimalizedPage);
                    return true;
                }
            }

            return false;
        }

        public async Task MinimizePageAsync()
        {
            if (!IsMinimalizedPagesAllowed)
                throw new InvalidOperationException("Minimalize action is not allowed.");

            // Pops without animation; the popped page is whatever is topmost on the main page's
            // modal stack.
            var page = await Xamarin.Forms.Application.Current.MainPage.Navigation.PopModalAsync(false);
            _minimalizedPages.Add(new MinimalizedPage(page));
        }

        public async Task MaximizePageAsync(IMinimalizedPage minimalizedPage)
        {
            if (!_minimalizedPages.Contains(minimalizedPage))
                throw new InvalidOperationException("Minimalized page is not found.");

            // The implicit conversion hands back the wrapped page itself. The page is removed from
            // the list only after the push completes, so a push that throws leaves it listed.
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(
                    (MinimalizedPage)minimalizedPage,
                    false);

            _minimalizedPages.Remove(minimalizedPage);
        }

        private readonly List<IView> _activeViews = new List<IView>();
        private readonly List<IViewModel> _activeViewModels = new List<IViewModel>();
        private readonly ObservableCollection<IMinimalizedPage> _minimalizedPages = new ObservableCollection<IMinimalizedPage>();

        private class ActionExecutingContextComparer : IEqualityComparer<IActionExecutingContext>
        {
            public bool Equals(IActionExecutingContext contextX, IActionExecutingContext contextY)
            {
                // Contexts match only when both are non-null and target the same action Uri.
                if (contextX == null || contextY == null || contextX.Action.Uri != contextY.Action.Uri)
                    return false;

                // Reactivation has priority over other matching options.
                if (contextX is MobileActionExecutionContext mobileX && contextY is MobileActionExecutionContext mobileY && mobileX.RootId.Equals(mobileY.RootId))
                    return true;

                // Otherwise parameters are compared pairwise by position, so the same parameters
                // in a different order do not match: [id=5] and [id=5] match, while [a, b] and [b,
                // a] do not.
                var paramComparer = new ActionLinkParameterComparer();
                var paramCollectionX = contextX.Parameters;
                var paramCollectionY = contextY.Parameters;
                // Both contexts must have the same number of parameters.
                if (paramCollectionX.Count != paramCollectionY.Count)
                    return false;

                for (int i = 0; i < paramCollectionX.Count; i++)
                {
                    if (!paramComparer.Equals(paramCollectionX[i], paramCollectionY[i]))
                        return false;
                }

                return true;
            }

            public int GetHashCode(IActionExecutingContext obj) => obj.GetHashCode();
        }

        private class ActionLinkParameterComparer : IEqualityComparer<ActionLinkParameter>
        {
            public bool Equals(ActionLinkParameter parameterX, ActionLinkParameter parameterY)
            {
                if (parameterX.Name != parameterY.Name)
                    return false;

                // Reference equality lets two null values match. Otherwise Equals decides: two
                // boxed values of 5 give true, and a null X value gives false.
                return ReferenceEquals(parameterX.Value, parameterY.Value) ||
                       (parameterX.Value?.Equals(parameterY.Value) ?? false);
            }

            public int GetHashCode(ActionLinkParameter obj) => obj.GetHashCode();
        }
    }
}
