/*
 * Action results that open the view of another action. Execution runs that action through
 * CreateViewLink, expecting a view and view-model pair. It then either reactivates a matching
 * active view or shows the pair with the navigation service in the way Mode selects. The
 * non-generic ShowViewResult only shows the view. ShowViewResult<TResult> can also wait for the
 * view to return a value, depending on the executing context. ActionExecutingContext, when set
 * before execution, supplies both the link text and, for the generic form, the decision whether to
 * wait.
 */
using ZenreNor.MacAllan.Bridge;
using ZenreNor.Mobile.Core;
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.MacAllan
{
    public sealed class ShowViewResult : IActionResult<Task>, IShowViewResult
    {
        #region Construction & Destruction

        /// <summary>
        /// Opens the view of the action at <paramref name="uri"/>; see the string overload.
        /// </summary>
        public ShowViewResult(ActionUri uri, params object[] args)
            : this(uri?.ToString(), args)
        {
        }

        /// <summary>
        /// Only the uri is checked; args may be null and are kept as given. The ActionUri overload
        /// forwards uri?.ToString(), so a null ActionUri also ends here with ArgumentNullException.
        /// </summary>
        public ShowViewResult(string uri, params object[] args)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            _uri = uri;
            _args = args;
        }

        #endregion

        #region IShowViewResult Members

        public IActionExecutingContext ActionExecutingContext { get; set; }

        /// <summary>
        /// Has no setter and is never assigned, so it always reads false.
        /// </summary>
        public bool IsDelayedResult { get; }

        #endregion

        #region IActionResult<Task> Members

        public async Task Execute()
        {
            // Builds the link with the current context, runs the target action, and takes its
            // result as the view and view-model pair.
            IViewViewModelPair activation = await CreateViewLink(_uri, _args, ActionExecutingContext).ExecuteAsync<IViewViewModelPair>();

            INavigationService navigationService = ServiceLocator.Default.GetService<INavigationService>();

            // When the view manager reactivates an already active view for the new view model's
            // context, nothing is pushed and the method ends.
            if (ServiceLocator.Default.GetService<IViewManager>().TryReactivateActiveView(activation.ViewModel.ActionExecutingContext))
            {
                return;
            }

            switch (Mode)
            {
                // Mode chooses how the page is shown; only the listed values are accepted,
                // any other throws.
                case ShowViewMode.ModalWithNavigation:
                    await navigationService.PushModalWithNavigationAsync(activation, IsAnimated);
                    break;
                case ShowViewMode.Modal:
                    await navigationService.PushModalAsync(activation, IsAnimated);
                    break;
                case ShowViewMode.Root:
                    await navigationService.SetRootPageAsync(activation);
                    break;
                case ShowViewMode.Default:
                case ShowViewMode.NavigateForward:
                    await navigationService.NavigateToAsync(activation, PopModalOnCommit);
                    break;
                default:
                    throw new NotSupportedException($"{nameof(ShowViewMode)} {Mode} is not supported");
            }


        }

        #endregion

        /// <summary>
        /// Used only by the two modal modes; Root and forward navigation ignore it.
        /// </summary>
        public bool IsAnimated { get; set; } = true;

        public ShowViewMode Mode { get; set; }
        /// <summary>
        /// Used only by Default and NavigateForward navigation.
        /// </summary>
        public bool PopModalOnCommit { get; set; } = true;

        #region IShowViewResult Members

        /// <summary>
        /// These explicit members expose the uri and arguments to code that holds the result as
        /// IShowViewResult.
        /// </summary>
        object[] IShowViewResult.ViewResultParameters => _args;

        string IShowViewResult.ViewUri => _uri;

        #endregion

        /// <summary>
        /// The link to the action that builds the view. Where that action has no text of its own,
        /// the link carries the text of the showing action (its link's text or its [ActionText]),
        /// so the view's page can show it as its title.
        /// </summary>
        internal static ActionLink CreateViewLink(string uri, object[] args, IActionExecutingContext context)
        {
            ActionLink link = ActionLinkFactory.Create(uri, args);
            // The as-cast gives null for a null context or any other context type. In that case
            // only the [ActionText] branch can supply text.
            ActionLink showLink = (context as ActionExecutionContext)?.ActionLink;

            // The showing link's custom text is tried before the showing action's attribute.
            if (!link.Action.TextAttributeSet && showLink?.HasCustomText == true)
            {
                link.Text = showLink.Text;
            }
            else if (!link.Action.TextAttributeSet && context?.Action?.TextAttributeSet == true)
            {
                link.Text = context.Action.Text;
            }

            return link;
        }

        #region Fields
        private readonly object[] _args;

        private readonly string _uri;

        #endregion
    }

    public sealed class ShowViewResult<TResult> : IAsyncActionResult<TResult>, IShowViewResult
    {
        #region Construction & Destruction

        /// <summary>
        /// Opens the view of the action at <paramref name="uri"/>; see the string overload.
        /// </summary>
        public ShowViewResult(ActionUri uri, params object[] args)
            : this(uri?.ToString(), args)
        {
        }

        public ShowViewResult(string uri, params object[] args)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            _uri = uri;
            _args = args;
        }

        #endregion

        #region IShowViewResult Members

        public IActionExecutingContext ActionExecutingContext { get; set; }

        /// <summary>
        /// Get-only and never assigned, so it reads false.
        /// </summary>
        public bool IsDelayedResult { get; }

        #endregion

        #region IActionResult<Task<T>> Mnembers

        public async Task<TResult> ExecuteAsync()
        {
            // Reuses the non-generic CreateViewLink, so link text follows the same rules.
            IViewViewModelPair activation = await ShowViewResult.CreateViewLink(_uri, _args, ActionExecutingContext).ExecuteAsync<IViewViewModelPair>();

            INavigationService navigationService = ServiceLocator.Default.GetService<INavigationService>();

            if (ServiceLocator.Default.GetService<IViewManager>().TryReactivateActiveView(activation.ViewModel.ActionExecutingContext))
            {
                // On reactivation no value comes back, so the caller gets default(TResult), for
                // example null or 0.
                return default;
            }


            var context = ActionExecutingContext;
            // Without a context, the view is shown without waiting. With one, the result is
            // awaited when WaitForCompletion is set or the expected result type is not VoidResult.
            // For example, an expected string result awaits the typed navigation call and returns
            // its value.
            if (context != null && IsWaitingForResult(context))
            {
                
                switch (Mode)
                {
                    case ShowViewMode.ModalWithNavigation:
                        return await navigationService.PushModalWithNavigationAsync<TResult>(activation, IsAnimated);
                    case ShowViewMode.Modal:
                        return await navigationService.PushModalAsync<TResult>(activation, IsAnimated);
                    case ShowViewMode.Root:
                        return await navigationService.SetRootPageAsync<TResult>(activation);
                    case ShowViewMode.Default:
                    case ShowViewMode.NavigateForward:
                        return await navigationService.NavigateToAsync<TResult>(activation, PopModalOnCommit);
                    default:
                        throw new NotSupportedException($"{nameof(ShowViewMode)} {Mode} is not supported");
                }
            }
            else
            {
                switch (Mode)
                {
                    case ShowViewMode.ModalWithNavigation:
                        await navigationService.PushModalWithNavigationAsync(activation, IsAnimated);
                        break;
                    case ShowViewMode.Modal:
                        await navigationService.PushModalAsync(activation, IsAnimated);
                        break;
                    case ShowViewMode.Root:
                        await navigationService.SetRootPageAsync(activation);
                        break;
                    case ShowViewMode.Default:
                    case ShowViewMode.NavigateForward:
                        await navigationService.NavigateToAsync(activation, PopModalOnCommit);
                        break;
                    default:
                        throw new NotSupportedException($"{nameof(ShowViewMode)} {Mode} is not supported");
                }

                // Nothing is taken from the view itself on this path, so the caller receives
                // default(TResult).
                return default;
            }



        }

        #endregion
        public bool IsAnimated { get; set; } = true;
        public ShowViewMode Mode { get; set; }
        public bool PopModalOnCommit { get; set; } = true;

        #region IShowViewResult Members

        object[] IShowViewResult.ViewResultParameters => _args;

        string IShowViewResult.ViewUri => _uri;

        #endregion

        #region Private API

        private static bool IsWaitingForResult(IActionExecutingContext context)
        {
            // VoidResult as the expected type means no value is wanted.
            return context.WaitForCompletion || context.ExpectedResultType != typeof(VoidResult);
        }

        #endregion

        #region Fields

        private readonly object[] _args;

        private readonly string _uri;


        #endregion
    }
}
