/*
 * Edits the patient side of an appointment authorization: the DBC, the requesting physician,
 * whether the appointment is complete, and a reason when it is not. Initialization loads the DBC
 * choices and the cancel-type mutation reasons for the appointment's agenda. It then copies the
 * holder's completion state and preselects the matching reason, and finally builds a physician
 * lookup provider and fetches the currently requesting physician. Validation requires a DBC, a
 * physician, and either completion or a reason. Committing sends the selections to the
 * authorization repository and, on success, refreshes the holder's completion image and broadcasts
 * a refresh of the appointment list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    /// <summary>
    /// The ViewModel used for modifying patient information of an appointment being authorized
    /// </summary>
    [UsedImplicitly]
    internal class AuthorizeAppointmentPatientViewModel : ViewModel
    {
        /// <summary>
        /// Holds the appointment information for authorizing an appointment
        /// </summary>
        public AuthorizeAppointmentPatientHolder AppointmentPatientHolder { get; }

        private bool _isComplete;

        /// <summary>
        /// Gets and sets whether or not the appointment should be entirely completed
        /// </summary>
        public bool IsComplete
        {
            get => _isComplete;
            set
            {
                _isComplete = value;
                // Every assignment clears the selected reason, even one with the same value, so a
                // reason picked for an incomplete appointment never survives a toggle. Code that
                // sets both values must therefore set IsComplete first and the reason second.
                ResetAuthorizationReason();
                RaisePropertyChanged();
            }
        }

        private List<IObjectModel> _DBCs;

        /// <summary>
        /// Gets the DBC's that can be selected from
        /// </summary>
        public List<IObjectModel> DBCs
        {
            get => _DBCs;
            private set
            {
                _DBCs = value;
                RaisePropertyChanged(nameof(DBCs));
            }
        }

        private IObjectModel _selectedDBC;

        /// <summary>
        /// Gets the DBC that has been selected by the user
        /// </summary>
        public IObjectModel SelectedDBC
        {
            get => _selectedDBC;
            set
            {
                _selectedDBC = value;
                RaisePropertyChanged();
            }
        }

        private ILookupProvider _requestingPhysicianlookupProvider;

        /// <summary>
        /// Gets or sets the lookup provider for the requesting physicians
        /// </summary>
        public ILookupProvider RequestingPhysicianLookupProvider
        {
            get => _requestingPhysicianlookupProvider;
            set
            {
                _requestingPhysicianlookupProvider = value;
                RaisePropertyChanged();
            }
        }

        private IPhysician _selectedRequestingPhysician;

        /// <summary>
        /// Gets or sets the requesting physician that has been selected by the user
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

        private List<ICancellationReason> _authorizationReasons;

        /// <summary>
        /// Gets the authorization reasons that can be selected from
        /// </summary>
        public List<ICancellationReason> AuthorizationReasons
        {
            get => _authorizationReasons;
            private set
            {
                _authorizationReasons = value;
                RaisePropertyChanged(nameof(AuthorizationReasons));
            }
        }

        private ICancellationReason _selectedAuthorizationReason;

        /// <summary>
        /// Gets the reason that has been selected by the user
        /// </summary>
        public ICancellationReason SelectedAuthorizationReason
        {
            get => _selectedAuthorizationReason;
            set
            {
                _selectedAuthorizationReason = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appointmentPatientHolder">The appointment holder that is given by the appointment module</param>
        public AuthorizeAppointmentPatientViewModel(AuthorizeAppointmentPatientHolder appointmentPatientHolder)
        {
            AppointmentPatientHolder = appointmentPatientHolder;
            // The view model starts in editable mode, so the user can change the fields and commit
            // them straight away.
            Mode = ViewModelMode.Editable;
        }
        
        /// <summary>
        /// Initializes all the data
        /// </summary>
        protected override async Task InitializeDataAsync()
        {
            // Base initialization runs before the lookups, and the fields are filled only after it
            // has finished.
            await base.InitializeDataAsync();
            await InitializeFieldsAsync();
        }

        private async Task InitializeFieldsAsync()
        {
            // The reasons must be loaded before DetermineCompletionValues, because it searches
            // AuthorizationReasons. The physician lookup comes last and needs neither list.
            await DetermineDBCLookupAsync();
            await DetermineAuthorizationReasonLookupAsync();
            DetermineCompletionValues();
            await DetermineRequestingPhysicianLookupAsync();
        }
        
        private void DetermineCompletionValues()
        {
            // Going through the property resets the reason, which is why the preselection below
            // must follow this assignment.
            IsComplete = AppointmentPatientHolder.IsComplete;

            // A previously stored reason is restored only when the appointment is not complete,
            // matched by ObjectId. If no loaded reason has that id, Find yields null and
            // validation fails until the user picks one.
            if (!IsComplete) 
                SelectedAuthorizationReason = AuthorizationReasons.Find(a => a.ObjectId == AppointmentPatientHolder.AuthorizationNotPresentReason.ObjectId);
        }

        private void ResetAuthorizationReason()
        {
            SelectedAuthorizationReason = null;
        }

        private async Task DetermineDBCLookupAsync()
        {
            var result = await FieldLookupRepository.Instance.GetDBCLookup(AppointmentPatientHolder.Appointment).ExecuteAsync().WithActivityIndicatorAsync(this);
            // Find matches on ObjectId rather than on reference, because the holder's DBC and the
            // freshly loaded items are separate objects. When there is no match, SelectedDBC stays
            // null.
            DBCs               = result.Result.ToList();
            SelectedDBC        = DBCs.Find(a => a.ObjectId == AppointmentPatientHolder.DBC.ObjectId);
        }

        private async Task DetermineRequestingPhysicianLookupAsync()
        {
            // The provider is bound to this appointment, and the view can use it to search for
            // other physicians.
            RequestingPhysicianLookupProvider = new GetRequestingPhysicianLookupProviderServiceCallDefinition(AppointmentPatientHolder.Appointment);
            // Only the current physician's ObjectId is sent to the provider, which returns the
            // full item.
            var lookup = await RequestingPhysicianLookupProvider.FetchItemAsync(AppointmentPatientHolder.Appointment.RequestingPhysician.ObjectId);
            // The "as" cast yields null when the fetched item is not an IPhysician. That leaves
            // the mandatory-field check failing until the user chooses a physician.
            SelectedRequestingPhysician = lookup as IPhysician;
        }

        private async Task DetermineAuthorizationReasonLookupAsync()
        {
            // The authorization reasons are the agenda's mutation reasons of the Cancel type,
            // fetched while the activity indicator is shown.
            var result = await CancelReasonRepository.Instance.GetMutationReasonsOfTypeForAgenda(AppointmentPatientHolder.Appointment.Agenda, AppointmentMutationReasonType.Cancel).ExecuteAsync().WithActivityIndicatorAsync(this);
            AuthorizationReasons = result.Result.ToList();
        }

        protected override Task<ValidationResult> ValidateAsync()
        {
            // Base validation runs only when the mandatory fields are filled. Otherwise a
            // localized error from the Agenda resources is returned.
            if (CheckMandatoryFields()) 
                return base.ValidateAsync();

            return Task.FromResult(ValidationResult.CreateError(ResourceService.GetResource("Agenda", "AuthorizeAppointment_ValidationError")));
        }

        private bool CheckMandatoryFields()
        {
            // The first clause reduces to IsComplete or a selected reason. For example, with
            // IsComplete false and no reason, the result is false even when a DBC and a physician
            // are set. With IsComplete true, the reason is not needed.
            return (IsComplete || !IsComplete && SelectedAuthorizationReason != null) 
                   && SelectedDBC                    != null 
                   && SelectedRequestingPhysician    != null;
        }

        /// <summary>
        /// method that returns the results to the module
        /// </summary>
        /// <returns>The model that contains all the information that has been filled in</returns>
        protected override object DetermineCommitResult()
        {
            AppointmentPatientHolder.DBC                     = SelectedDBC;
            AppointmentPatientHolder.RequestingPhysician     = SelectedRequestingPhysician;
            AppointmentPatientHolder.IsComplete              = IsComplete;
            // This stores the reason as it stands. Because toggling IsComplete clears it, the
            // value is null after a toggle unless a reason was picked afterwards.
            AppointmentPatientHolder.AuthorizationNotPresentReason = _selectedAuthorizationReason;
            return AppointmentPatientHolder;
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            var response = await AuthorizationRepository.Instance
                                                        .SetPatientAppointmentValues(AppointmentPatientHolder.Appointment, SelectedDBC, SelectedRequestingPhysician, SelectedAuthorizationReason, IsComplete)
                                                        .ExecuteAsync()
                                                        .WithActivityIndicatorAsync(this);
            // A null Result counts as failure. The user sees an error toast, e.Cancel stops the
            // commit, and the early return skips both the image update and the refresh message.
            if (response.Result == null)
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "AuthorizeAppointment_Error"), true, 4000);
                e.Cancel = true;
                return;
            }

            // On success the holder's completion image is updated first. The appointment list is
            // then told to refresh before the base commit finishes.
            await AppointmentPatientHolder.SetAppointmentCompleteImage(IsComplete);
            MessagingService.Send(new RefreshMyAppointmentsMessage(), this);
            await base.CommitAsync(e);
        }

        /// <summary>
        /// method that returns the results to the module
        /// </summary>
        /// <returns>null</returns>
        protected override object DetermineDiscardResult()
        {
            // Discarding hands nothing back to the module. The holder is left untouched, because
            // its values are written only in DetermineCommitResult.
            return null;
        }
    }
}
