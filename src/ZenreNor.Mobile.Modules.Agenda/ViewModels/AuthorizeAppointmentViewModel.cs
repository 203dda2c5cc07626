/*
 * Edits the authorization of one appointment slot. Initialization first runs the base class, then
 * creates the two row commands, then loads four things in a fixed order: the group's patient
 * appointments, the appointment codes, the resources and the requesting physician. Each load is a
 * service call that is bound to the patient's live context only when the slot is not a parent
 * group appointment. Picking a patient or resource row opens a detail view, and any holder that
 * view returns replaces the row with the same ObjectId. Commit needs a code and a physician to be
 * selected. It sends the authorization call, cancels with a toast when there is no result, and
 * otherwise broadcasts a refresh message before the base commit.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.Extensions;
using ZenreNor.Mobile.Modules.Agenda.Helpers;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Extensions;
using ZenreNor.PlatformServices.Shared.Protocol;

using ZenreNor.MacAllan;

using static ZenreNor.Mobile.Core.Extensions.ActivityIndicatorExtensions;
using static ZenreNor.Mobile.Core.Extensions.Unsafe.ServiceCallerContextExtensions;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    internal class AuthorizeAppointmentViewModel
        : PatientSelectionViewModel
    {
        #region Fields

        private IEnumerable<IAppointmentCode> _appointmentCodes;
        private ILookupProvider _appointmentCodeslookupProvider;
        private IAppointmentCode _selectedAppointmentCode;

        private ILookupProvider _requestingPhysicianlookupProvider;
        private IPhysician _selectedRequestingPhysician;

        private ObservableCollection<AuthorizeAppointmentPatientHolder> _appointmentsInGroup;
        private ObservableCollection<AuthorizeAppointmentResourceHolder> _resources;

        #endregion

        #region properties

        /// <summary>
        /// Set only by the constructor. Its AppointmentField feeds every service call,
        /// IsParentGroupAppointment decides whether the live patient context is applied, and
        /// PatientNumber supplies that context.
        /// </summary>
        private AppointmentSlot AppointmentSlot { get; }

        /// <summary>
        /// Stays null until InitializeCommands runs during InitializeDataAsync. The command
        /// parameter is cast to AuthorizeAppointmentPatientHolder, so any other parameter type
        /// throws InvalidCastException.
        /// </summary>
        public ICommand SelectPatientCommand { get; set; }

        public ICommand SelectResourceCommand { get; set; }

        public IEnumerable<IAppointmentCode> AppointmentCodes
        {
            get => _appointmentCodes;
            private set
            {
                _appointmentCodes = value;
                RaisePropertyChanged();
            }
        }

        public ILookupProvider AppointmentCodesLookupProvider
        {
            get => _appointmentCodeslookupProvider;
            set
            {
                _appointmentCodeslookupProvider = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Preselected with the code whose ObjectId matches the slot's current code. ValidateAsync
        /// rejects the commit while this is null.
        /// </summary>
        public IAppointmentCode SelectedAppointmentCode
        {
            get => _selectedAppointmentCode;
            set
            {
                _selectedAppointmentCode = value;
                RaisePropertyChanged();
            }
        }

        public ILookupProvider RequestingPhysicianLookupProvider
        {
            get => _requestingPhysicianlookupProvider;
            set
            {
                _requestingPhysicianlookupProvider = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Preselected from the lookup provider by the slot's current requesting physician. A null
        /// value here blocks validation.
        /// </summary>
        public IPhysician SelectedRequestingPhysician
        {
            get => _selectedRequestingPhysician;
            set
            {
                _selectedRequestingPhysician = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Single rows are replaced by index in ProcessPatientChanges rather than by building a new
        /// collection, so bound views receive a replace notification for that item only.
        /// </summary>
        public ObservableCollection<AuthorizeAppointmentPatientHolder> AppointmentsInGroup
        {
            get => _appointmentsInGroup;
            set
            {
                _appointmentsInGroup = value;
                RaisePropertyChanged();
            }
        }

        public ObservableCollection<AuthorizeAppointmentResourceHolder> Resources
        {
            get => _resources;
            set
            {
                _resources = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        #region constructor

        public AuthorizeAppointmentViewModel(AppointmentSlot appointmentSlot)
        {
            AppointmentSlot = appointmentSlot;
            Mode = ViewModelMode.Read;
        }

        #endregion

        protected override async Task InitializeDataAsync()
        {
            // The base initialization must finish first. The commands are created before the
            // awaited loads, so they exist even if a later load throws.
            await base.InitializeDataAsync();

            InitializeCommands();
            await InitializeFieldsAsync();
        }

        #region Initilizers

        private async Task InitializeFieldsAsync()
        {
            // The four loads run one after another, and each shows its own activity indicator
            // through WithActivityIndicatorAsync(this). A failure in one load stops the loads
            // after it.
            await DeterminePatientAppointmentsAsync();
            await DetermineAppointmentCodeLookupAsync();
            await DetermineAuthorizableResourcesAsync();
            await DetermineRequestingPhysicianLookupAsync();
        }

        private void InitializeCommands()
        {
            SelectPatientCommand = new AsyncCommand(async appointment =>
                    await NavigateToAuthorizeAppointmentPatientAsync((AuthorizeAppointmentPatientHolder) appointment)
            );

            SelectResourceCommand = new AsyncCommand(async resource =>
                    await NavigateToAuthorizeAppointmentExecutivePhysicianAsync(
                        (AuthorizeAppointmentResourceHolder) resource));
        }

        #endregion

        #region Determiners

        private async Task DetermineAppointmentCodeLookupAsync()
        {
            var serviceCall =
                FieldLookupRepository.Instance.GetAppointmentCodeLookup(AppointmentSlot.AppointmentField);

            // A single-patient slot runs its call inside that patient's live context. A parent
            // group slot runs without any patient context.
            if (!AppointmentSlot.IsParentGroupAppointment)
            {
                await serviceCall.SetLiveContextAsync(AppointmentSlot.PatientNumber);
            }

                var result = await serviceCall.ExecuteAsync()
                .WithActivityIndicatorAsync(this);

            AppointmentCodes = result.Result;


            // List.Find returns the first code with a matching ObjectId, or null when none
            // matches. In that case no code is preselected and validation fails until the user
            // picks one.
            SelectedAppointmentCode = AppointmentCodes.Cast<IAppointmentCode>().ToList().Find(a =>
                a.ObjectId == AppointmentSlot.AppointmentField.AppointmentCode.ObjectId);
        }

        private async Task DetermineRequestingPhysicianLookupAsync()
        {
            // The provider is kept in a property so the view can use it for further lookups. It is
            // also used right away to fetch the physician who is currently recorded on the slot.
            RequestingPhysicianLookupProvider =
                new GetRequestingPhysicianLookupProviderServiceCallDefinition(AppointmentSlot.AppointmentField);

            var physician =
                await RequestingPhysicianLookupProvider.FetchItemAsync(AppointmentSlot.AppointmentField
                    .RequestingPhysician.ObjectId);

            // The as-cast gives null when the fetched item is not an IPhysician, which leaves the
            // selection empty.
            SelectedRequestingPhysician = physician as IPhysician;
        }

        private async Task DeterminePatientAppointmentsAsync()
        {
            var serviceCall =
                AuthorizationRepository.Instance.GetPatientAppointmentsFromGroup(AppointmentSlot.AppointmentField);

            if (!AppointmentSlot.IsParentGroupAppointment)
            {
                await serviceCall.SetLiveContextAsync(AppointmentSlot.PatientNumber);
            }

                var result = await serviceCall.ExecuteAsync()
                .WithActivityIndicatorAsync(this);
            var holders = await GetPatientAppointmentsWithHolder(result.Result);
            AppointmentsInGroup = holders;
        }

        /// <summary>
        /// Wraps each appointment in a holder, copying DBC, requesting physician,
        /// missing-authorization reason and completion flag, and awaiting its completion image one
        /// item at a time. Input order is kept, and empty input gives an empty collection. The cast
        /// to the concrete AuthorizationPatientAppointment throws for any other implementation.
        /// </summary>
        private static async Task<ObservableCollection<AuthorizeAppointmentPatientHolder>>
            GetPatientAppointmentsWithHolder(
                IEnumerable<IAuthorizationPatientAppointment> appointments)
        {
            var appointmentsWithHolder =
                new ObservableCollection<AuthorizeAppointmentPatientHolder>();

            foreach (var appointment in appointments)
            {
                var holder = new AuthorizeAppointmentPatientHolder((AuthorizationPatientAppointment) appointment)
                {
                    DBC = appointment.DBC,
                    RequestingPhysician = appointment.RequestingPhysician,
                    AuthorizationNotPresentReason = appointment.AuthorizationNotPresentReason,
                    IsComplete = appointment.IsComplete
                };
                await holder.SetAppointmentCompleteImage(appointment.IsComplete);
                appointmentsWithHolder.Add(holder);
            }

            return appointmentsWithHolder;
        }

        private async Task DetermineAuthorizableResourcesAsync()
        {
            var serviceCall = AuthorizationRepository.Instance.GetResourcesFromGroup(AppointmentSlot.AppointmentField);

            if (!AppointmentSlot.IsParentGroupAppointment)
            {
                await serviceCall.SetLiveContextAsync(AppointmentSlot.PatientNumber);
            }

                var result = await serviceCall.ExecuteAsync()
                .WithActivityIndicatorAsync(this);

            var holders = await GetResourcesWithHolder(result.Result);
            Resources = holders;
        }

        /// <summary>
        /// Works the same way for resources: DirectTime is copied into DirectTimeInMinutes, and the
        /// registered-time image is awaited per item before the holder is added.
        /// </summary>
        private static async Task<ObservableCollection<AuthorizeAppointmentResourceHolder>>
            GetResourcesWithHolder(
                IEnumerable<IAuthorizationAppointmentResource> resources)
        {
            var resourcesWithHolder =
                new ObservableCollection<AuthorizeAppointmentResourceHolder>();

            foreach (var resource in resources)
            {
                var holder = new AuthorizeAppointmentResourceHolder((AuthorizationAppointmentResource) resource)
                {
                    DirectTimeInMinutes = resource.DirectTime,
                    IsDirectTimeRegistered = resource.IsDirectTimeRegistered
                };
                await holder.SetDirectTimeRegisteredImage(resource.IsDirectTimeRegistered);
                resourcesWithHolder.Add(holder);
            }

            return resourcesWithHolder;
        }

        #endregion

        #region Navigation

        private async Task NavigateToAuthorizeAppointmentPatientAsync(
            AuthorizeAppointmentPatientHolder appointment)
        {
            var patientAuthorizationService = ServiceLocator.Default.GetService<IPatientAuthorizationService>();

            // For a single-patient slot, any earlier authorization state is cleared before the new
            // patient is set.
            if (!AppointmentSlot.IsParentGroupAppointment)
            {
                await patientAuthorizationService.ClearAuthorizationAsync();
            }

                // The detail view opens only when the service accepts the patient. When it does
                // not, nothing is shown and the rows stay unchanged.
                if (await patientAuthorizationService.SetPatientAsync(appointment.Appointment))
            {
                // The finally block clears the authorization whether the detail view returns
                // normally or throws.
                try
                {
                    // The detail view's returned holder goes to ProcessPatientChanges, which
                    // ignores a null result.
                    ProcessPatientChanges(
                        await ActionLink.ExecuteAsync<AuthorizeAppointmentPatientHolder>(
                            ActionUri.Create<AppointmentController>(
                                nameof(AppointmentController.ShowAuthorizeAppointmentPatientView)),
                            appointment)
                    );
                }
                finally
                {
                    await patientAuthorizationService.ClearAuthorizationAsync();
                }
            }
        }

        private void ProcessPatientChanges(AuthorizeAppointmentPatientHolder appointmentHolder)
        {
            if (appointmentHolder != null)
            {
                // Rows are matched by the appointment's ObjectId, not by holder reference, because
                // the view returns its own holder instance.
                var index =
                    AppointmentsInGroup.FirstIndex(appointment =>
                        appointment.Appointment.ObjectId == appointmentHolder.Appointment.ObjectId);
                AppointmentsInGroup[index] = appointmentHolder;
            }
        }

        private async Task NavigateToAuthorizeAppointmentExecutivePhysicianAsync(
            AuthorizeAppointmentResourceHolder appointmentResource)
        {
            // Unlike patient navigation, this path uses no patient authorization service. It only
            // opens the resources view and merges back whatever holder it returns.
            ProcessResourceChanges(
                await ActionLink.ExecuteAsync<AuthorizeAppointmentResourceHolder>(
                    ActionUri.Create<AppointmentController>(
                        nameof(AppointmentController.ShowAuthorizeAppointmentResourcesView)),
                    appointmentResource)
            );
        }

        private void ProcessResourceChanges(AuthorizeAppointmentResourceHolder resourceHolder)
        {
            if (resourceHolder != null)
            {
                // Rows are matched by the resource's ObjectId. The returned holder then takes the
                // old row's position.
                var index =
                    Resources.FirstIndex(resource =>
                        resource.Resource.ObjectId == resourceHolder.Resource.ObjectId);
                Resources[index] = resourceHolder;
            }
        }

        #endregion

        #region Validation and commit

        protected override Task<ValidationResult> ValidateAsync()
        {
            // Both selections are required. For example, a code that was found but a physician
            // fetch that gave no IPhysician still returns the localized validation error, and the
            // base validation is skipped.
            if (SelectedAppointmentCode == null || SelectedRequestingPhysician == null)
            {
                return Task.FromResult(
                    ValidationResult.CreateError(ResourceService.GetResource("Agenda",
                        "AuthorizeAppointment_ValidationError")));
            }

            return base.ValidateAsync();
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // The call carries the slot's field together with the currently selected code and
            // physician, so any edits made in the view are what gets sent.
            var authorizeAppointment = AuthorizationRepository.Instance.AuthorizeAppointment(
                AppointmentSlot.AppointmentField,
                SelectedAppointmentCode,
                SelectedRequestingPhysician);

            if (!AppointmentSlot.IsParentGroupAppointment)
            {
                await authorizeAppointment.SetLiveContextAsync(AppointmentSlot.PatientNumber);
            }

                //Commit data
                var result = await authorizeAppointment.ExecuteAsync()
                .WithActivityIndicatorAsync(this);

            // A null result shows the error toast and sets e.Cancel. It returns before the refresh
            // message and the base commit, so the view stays open.
            if (result.Result == null)
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda",
                    "AuthorizeAppointment_Error"));

                e.Cancel = true;
                return;
            }

            // Other views are told to reload their appointments, with this view model as sender,
            // before the base commit completes.
            MessagingService.Send(new RefreshMyAppointmentsMessage(), this);
            await base.CommitAsync(e);
        }

        #endregion
    }
}
