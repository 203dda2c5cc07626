/*
 * Drives the HiX app's patient context. It authorizes a chosen patient through
 * IPatientAuthorizationService, then loads that patient's context and shows the patient in the
 * navigation bar. When a patient is authorized, it stores a generator that builds the navigation
 * page title view; when authorization ends, it clears that generator. Pages and views are resolved
 * through ActionLink routes that take their arguments as object arrays. Patient is read from the
 * authorization service at each access, so views pick up whichever patient is current when they
 * are built.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Services;
using ZenreNor.Mobile.Core.XF.Presentation;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Apps.HiX.XF.Services
{
    /// <summary>
    /// Service voor het laden van de applicatie.
    /// </summary>
    public class ApplicationService : BaseApplicationService
    {
        #region Constructors
        /// <summary>
        /// Geeft een nieuwe instantie terug van de <see cref="ApplicationService" />-klasse.
        /// </summary>
        /// <param name="app">De applicatie.</param>
        public ApplicationService(App app) : base()
        {
        }

        #endregion

        #region Private properties

        /// <summary>
        /// De ResourceService.
        /// </summary>
        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// De geladen patient.
        /// </summary>
        private IPatientInfo Patient => ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;

        #endregion

        #region Protected methods

        /// <inheritdoc />
        protected override Task OnAuthorizedAsync(ServiceCallContext context)
        {
            // One service caller is created here and shared by the title view and the detail view.
            // Both then work on the same patient context call.
            var patientInfoServiceCaller = RepositoryService.GetRepository<ICoreDataRepository>().PatientContextServiceCaller();
            // Only the generator is stored, so a new title view is built on each request. The
            // inner detail-view generator waits synchronously for its ActionLink result.
            _titleViewGenerator = () => CreatePatientTitleViewAsync(patientInfoServiceCaller, () => ActionLink.ExecuteAsync<IViewViewModelPair>("PatientInfo/GetPatientInfoView", new object[] { Patient, patientInfoServiceCaller, false }).GetAwaiter().GetResult());
            // Returning the caller's task makes authorization complete only once the patient
            // context call has finished.
            return patientInfoServiceCaller.ExecuteAsync();
        }

        /// <inheritdoc />
        protected override Func<Task<bool>> GetAuthorizeTask(IObjectModel patient, params object[] args)
        {
            // The returned function is deferred and does nothing until it is invoked. The cast
            // throws InvalidCastException if the model does not implement IPatientInfo.
            return () => ServiceLocator.Default.GetService<IPatientAuthorizationService>().SetPatientAsync((IPatientInfo)patient);
        }

        /// <inheritdoc />
        protected override Task OnUnAuthorizedAsync()
        {
            // Dropping the generator makes GetNavigationPageTitleViewAsync return null until the
            // next authorization.
            _titleViewGenerator = null;
            return Task.FromResult(0);
        }
        #endregion

        #region Public methods

        /// <inheritdoc />
        public override Task<IViewViewModelPair> GetNavigationPageTitleViewAsync()
        {
            // The generator is null before any patient is authorized and again after
            // unauthorization, so no title view is shown then.
            if (_titleViewGenerator == null)
            {
                return Task.FromResult<IViewViewModelPair>(null);
            }

            return _titleViewGenerator();
        }

        /// <summary>
        /// The view model is initialized before it is bound to the view, so the view first sees a
        /// loaded view model.
        /// </summary>
        private async Task<IViewViewModelPair> CreatePatientTitleViewAsync(IServiceCaller patientInfoServiceCaller, Func<IViewViewModelPair> patientDetailViewGenerator)
        {
            var titleViewViewModelPair = await ActionLink.ExecuteAsync<IViewViewModelPair>("Patient/GetPatientNavigationPageTitleView", new object[] { Patient, patientInfoServiceCaller, patientDetailViewGenerator });
            // Binding is only done after this await, once initialization has finished.
            await titleViewViewModelPair.InitializeViewModelAsync();
            titleViewViewModelPair.View.SetViewModel(titleViewViewModelPair.ViewModel);

            return titleViewViewModelPair;
        }

        /// <inheritdoc />
        public override Task<IViewViewModelPair> GetDefaultPageAsync(IObjectModel patient)
        {
            // The patient is passed as the route's only argument. No authorization check is made
            // here.
            return ActionLink.ExecuteAsync<IViewViewModelPair>("App/PatientView", new object[] { patient });
        }

        #endregion

        #region Fields

        /// <summary>
        /// Set in OnAuthorizedAsync, cleared in OnUnAuthorizedAsync, and read by
        /// GetNavigationPageTitleViewAsync.
        /// </summary>
        private Func<Task<IViewViewModelPair>> _titleViewGenerator;

        #endregion
    }
}
