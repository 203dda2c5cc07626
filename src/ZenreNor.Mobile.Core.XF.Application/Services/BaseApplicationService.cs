/*
 * Base for application services that put patient pages behind authorization and keep floating
 * action items for each patient. ShowAuthorizedPageAsync runs the subclass's authorize task,
 * creates a PatientActionContainer for the model, fills its floating buttons in the background and
 * pushes the page modally along with a callback that clears authorization. Authorization change
 * events from the optional authorization service call OnAuthorizedAsync or OnUnAuthorizedAsync,
 * and losing authorization cancels the container and drops it. The context factories return sealed
 * ServiceCallContext objects.
 */
using ZenreNor.Mobile.Core.Services.Interface;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Application.Services
{
    /// <Inheritdoc />
    public abstract class BaseApplicationService : IOfflineApplicationService
    {
        /// <summary>
        /// Services are looked up in the locator on every access and are not cached.
        /// </summary>
        private ICoreNavigationService CoreNavigationService => ServiceLocator.Default.GetService<ICoreNavigationService>();
        private IShellService ShellService => ServiceLocator.Default.GetService<IShellService>();
        private IPatientAuthorizationService AuthorizationService => ServiceLocator.Default.GetOptionalService<IPatientAuthorizationService>();

        /// <summary>
        /// The field is only ever set to Empty or a new container, so it is never null.
        /// </summary>
        private PatientActionContainer _patientActionContainer = PatientActionContainer.Empty;

        protected IViewService ViewService => ServiceLocator.Default.GetService<IViewService>();

        protected INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        protected BaseApplicationService()
        {
            // The optional service may not be registered. In that case no events are handled here
            // and the OnAuthorized/OnUnAuthorized hooks are not called from this class.
            if (AuthorizationService != null)
            {
                AuthorizationService.IsAuthorizedChanged += OnIsAuthorizedChanged;
            }
        }

        private Task OnIsAuthorizedChanged(object sender, AuthorizationChangedEventArgs e)
        {
            if (e.CurrentObject)
            {
                return OnAuthorizedAsync(e.Context);
            }
            else
            {
                // The previous patient's container is cancelled and replaced with Empty before the
                // subclass hook runs.
                _patientActionContainer.Cancel();
                _patientActionContainer = PatientActionContainer.Empty;

                return OnUnAuthorizedAsync();
            }
        }

        #region Service Call Context

        protected Data.ServiceCallContext CreateLiveContext()
        {
            Data.ServiceCallContext context = new Data.ServiceCallContext()
            {
                IsOffline = false
            };

            // The context is sealed before it is returned. Unlike the download context, UseCache
            // is left at its default.
            context.Seal();
            return context;
        }

        #endregion

        #region Authorize

        /// <inheritdoc />
        public async Task<bool> ShowAuthorizedPageAsync(Data.IObjectModel model, Mvvm.IViewViewModelPair vvmp = null, params object[] args)
        {
            // If the user is already authorized, this returns true at once, without running the
            // authorize task or pushing a page.
            if (ServiceLocator.Default.GetService<IPatientAuthorizationService>().IsAuthorized)
            {
                return true;
            }

            using (ShellTracer.Start("ShowAuthorizedPageAsync"))
            {
                // The base GetAuthorizeTask throws, so this call fails unless a subclass overrides
                // it. If the task returns false, no navigation happens and the method returns
                // false.
                if (await GetAuthorizeTask(model, args).Invoke())
                {
                    _patientActionContainer = new PatientActionContainer(model);
                    // The floating button items are filled on the thread pool and are not awaited,
                    // so the page may be pushed before they are ready.
                    Task.Run(async () => await FloatingActionBuilder.CreateGlobalFloatingActionButtonItemsAsync(_patientActionContainer));
                    // Falls back to GetDefaultPageAsync, which returns null unless a subclass
                    // overrides it.
                    vvmp = vvmp ?? await GetDefaultPageAsync(model);
                    // The callback that clears authorization is passed to the navigation service
                    // together with the modal page.
                    await CoreNavigationService.PushModalWithNavigationAsync(vvmp, GetUnauthorizeTask(), true);

                    return true;
                }
            }

            return false;
        }

        public Task RefreshTitleViewAsync()
        {
            return CoreNavigationService.RefreshTitleViewAsync();
        }

        protected virtual Func<Task<bool>> GetAuthorizeTask(Data.IObjectModel model, object[] args) => throw new Exception($"Function must return a function authorization task.");

        /// <summary>
        /// Returns a delegate that clears authorization when it is invoked. Calling this method
        /// clears nothing by itself.
        /// </summary>
        protected Func<Task> GetUnauthorizeTask() => () =>
        {
            return ServiceLocator.Default.GetService<IPatientAuthorizationService>().ClearAuthorizationAsync();
        };

        protected virtual Task OnAuthorizedAsync(Data.ServiceCallContext context) { return Task.FromResult(0); }

        protected virtual Task OnUnAuthorizedAsync() { return Task.FromResult(0); }
        #endregion

        public virtual Task<Mvvm.IViewViewModelPair> GetDefaultPageAsync(Data.IObjectModel model)
        {
            return Task.FromResult<Mvvm.IViewViewModelPair>(null);
        }

        public virtual Task<Mvvm.IViewViewModelPair> GetDefaultReadOnlyPageAsync(Data.IObjectModel model)
        {
            return GetDefaultPageAsync(model);
        }

        public virtual Task<Mvvm.IViewViewModelPair> GetNavigationPageTitleViewAsync()
        {
            return Task.FromResult<Mvvm.IViewViewModelPair>(null);
        }

        public IList<IFloatingActionButtonItem> GetGlobalFloatingActionButtonItems()
        {
            // Returns null when the authorization service is missing or the user is not
            // authorized. Otherwise it returns the current container's items.
            if (AuthorizationService?.IsAuthorized ?? false)
            {
                return _patientActionContainer.GlobalFloatingActionButtonItems;
            }

            return null;
        }

        public IList<IFloatingActionButtonItem> GetRecentSearchedGlobalFloatingActionButtonItems()
        {
            if (AuthorizationService?.IsAuthorized ?? false)
            {
                return _patientActionContainer.RecentSearchedFloatingActionButtonItems;
            }

            return null;
        }

        public async Task<Data.ServiceCallContext> CreateDownloadContextForPatientAsync(string patientId)
        {
            Data.ServiceCallContext context = new Data.ServiceCallContext()
            {
                IsOffline = false,
                UseCache = true
            };

            // SetPatientIdAsync may throw NullReferenceException. That case is logged as a
            // warning, and the caller gets null instead of a context.
            try
            {
                await context.SetPatientIdAsync(patientId);
            }
            catch (NullReferenceException)
            {
                ServiceLocator.Default.GetService<ILogService>().LogWarning($"Cannot download for patient {patientId}. This could be because the patient is deceased or not allowed.");

                return null;
            }

            // The context is sealed only after the patient id has been written into it.
            context.Seal();
            return context;
        }
    }
}
