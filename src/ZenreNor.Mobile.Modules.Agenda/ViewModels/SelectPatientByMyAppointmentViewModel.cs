/*
 * Lists the signed-in user's appointments for one sub-agenda and one day so the user can pick a
 * patient, with results grouped by location description. Filter events drive the data path:
 * choosing an agenda loads its sub-agendas, choosing a date sets SelectedDate, and applying
 * filters records the chosen sub-agenda id and then retrieves data. Retrieval goes through this
 * instance as its own data provider, which builds the appointment service caller from the
 * sub-agenda id and SelectedDate. Day-to-day movement and the date bounds come from the injected
 * date navigator. Long-press actions and the refresh-message subscription are set up in
 * InitializeDataAsync, and the subscription is removed in Dispose.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Extensions.Unsafe;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.PhoneCall;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Navigators;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    /// <summary>
    /// Adds date navigation, a three-slot day list and appointment-specific long-press, dialer and
    /// selection behaviour on top of the patient selection base class, and acts as its own data
    /// provider.
    /// </summary>
    public class SelectPatientByMyAppointmentViewModel : PatientSelectionViewModel,
        IDateNavigationViewModel, ISupportsDataProvider
    {
        /// <summary>
        /// Starts empty and is cleared before each filter apply, so no stale message shows while
        /// data loads; SetEmptyItemSourceText fills it afterwards.
        /// </summary>
        public string EmptyItemsSourceText
        {
            get => _emptyItemsSourceText;
            set
            {
                _emptyItemsSourceText = value;
                RaisePropertyChanged(nameof(EmptyItemsSourceText));
            }
        }

        /// <summary>
        /// NoAgendaSelected is derived from whether this caller is null, so the setter raises that
        /// change as well.
        /// </summary>
        public IServiceCaller<IEnumerable<IAppointmentSlot>> AppointmentServiceCaller
        {
            get => _appointmentServiceCaller;
            private set
            {
                _appointmentServiceCaller = value;

                RaisePropertyChanged(nameof(AppointmentServiceCaller));
                RaisePropertyChanged(nameof(this.NoAgendaSelected));
            }
        }

        /// <summary>
        /// Assigned once in the constructor from the agenda repository's MyAgendasServiceCaller.
        /// </summary>
        public IServiceCaller<IEnumerable<IAgenda>> AgendaServiceCaller

        {
            get => _agendaServiceCaller;
            private set
            {
                _agendaServiceCaller = value;
                RaisePropertyChanged(nameof(AgendaServiceCaller));
            }
        }

        /// <summary>
        /// Replaced whenever the "Agendas" filter changes, and null when no agenda is selected.
        /// </summary>
        public IServiceCaller<IEnumerable<ISubAgenda>> SubAgendaServiceCaller

        {
            get => _subAgendaServiceCaller;
            private set
            {
                _subAgendaServiceCaller = value;
                RaisePropertyChanged(nameof(SubAgendaServiceCaller));
            }
        }

        /// <summary>
        /// Starts as today's date at midnight and raises a change only when the new value differs,
        /// so moving to the same day again notifies nothing.
        /// </summary>
        public DateTime SelectedDate
        {
            get => _selectedDate;
            set
            {
                if (!_selectedDate.Equals(value))
                {
                    _selectedDate = value;
                    RaisePropertyChanged(nameof(SelectedDate));
                }
            }
        }

        public DateTime MinimumDate => _dateNavigator.MinimumDate;
        public DateTime MaximumDate => _dateNavigator.MaximumDate;


        /// <summary>
        /// Three slots, one per day index (previous, current, next); SetAppointmentServiceCaller
        /// fills only the slot at SelectedIndex, which is always the current one.
        /// </summary>
        public List<AppointmentsObject> AppointmentsObjects
        {
            get => _appointmentsObjects;
            set
            {
                _appointmentsObjects = value;
                RaisePropertyChanged(nameof(AppointmentsObjects));
            }
        }

        /// <summary>
        /// The getter always returns CurrentDayIndex (1), so the view's selection snaps back to the
        /// centre. For example, setting 2 runs DoNextDay, then the raised change makes the view
        /// read 1 again.
        /// </summary>
        public int SelectedIndex
        {
            get => CurrentDayIndex;
            set => OnSelectedIndexChanged(value);
        }

        /// <summary>
        /// Bracketed member names of ISubAgenda, with null as the third entry.
        /// </summary>
        public string[] SubagendaDisplayValue =>
            new[] { $"[{nameof(ISubAgenda.Name)}]", $"[{nameof(ISubAgenda.Description)}]", null };
        public DateFilterDisplayField DateDisplayValue { get; }

        /// <summary>
        /// True when there is no caller, the caller has no DataSource, or the DataSource is empty.
        /// </summary>
        public bool NoDataFound => !(this.AppointmentServiceCaller?.DataSource?.Count() > 0);
        public bool NoAgendaSelected => AppointmentServiceCaller == null;
        public ICommand PreviousDayCommand { get; protected set; }
        public ICommand NextDayCommand { get; protected set; }

        public AsyncCommand OpenDialerCommand { get; set; }

        /// <summary>
        /// Holds the first object id of the chosen sub-agenda, or null when none is chosen.
        /// </summary>
        public string SelectedSubAgenda { get; private set; }

        public List<ItemAction> LongPressActions { get; set; }

        private string _emptyItemsSourceText;
        private IRoutingRepository _routingRepository = ServiceLocator.Default.GetService<IRepositoryService>()
            .GetRepository<IRoutingRepository>();
        private DateTime _selectedDate = DateTime.Now.Date;

        private IServiceCaller<IEnumerable<IAppointmentSlot>> _appointmentServiceCaller;
        private IServiceCaller<IEnumerable<IAgenda>> _agendaServiceCaller;
        private IServiceCaller<IEnumerable<ISubAgenda>> _subAgendaServiceCaller;

        private List<AppointmentsObject> _appointmentsObjects = new List<AppointmentsObject>
        {
            new(),
            new(),
            new()
        };

        /// <summary>
        /// Positions in AppointmentsObjects and values of SelectedIndex: 0 means previous day, 1
        /// the shown day, 2 the next day.
        /// </summary>
        private const int PreviousDayIndex = 0;
        private const int CurrentDayIndex = 1;
        private const int NextDayIndex = 2;
        private readonly IDateNavigator _dateNavigator;

        /// <summary>
        /// InitializeCommands must run before DateDisplayValue is built, because the display field
        /// receives the next and previous day commands; in the opposite order it would get null
        /// commands.
        /// </summary>
        public SelectPatientByMyAppointmentViewModel(IDateNavigator dateNavigator)
        {
            _dateNavigator = dateNavigator.Initialize(this);
            InitializeCommands();
            EmptyItemsSourceText = string.Empty;

            DateDisplayValue =
                new DateFilterDisplayField(
                    _dateNavigator.MinimumDate,
                    _dateNavigator.MaximumDate,
                    NextDayCommand,
                    PreviousDayCommand);

            AgendaServiceCaller = RepositoryService.GetRepository<IAgendaRepository>().MyAgendasServiceCaller();

            // The command parameter is cast to IObjectModel, so the bound item must implement it.
            SelectionCommand = new AsyncCommand(async obj => await NavigateAsync((IObjectModel)obj));
        }

        /// <summary>
        /// The details action is always offered; the authorize action is added only when the
        /// authorization repository reports the feature as available.
        /// </summary>
        private async Task InitializeLongPressCommands()
        {
            LongPressActions = new List<ItemAction>
            {
                new ItemAction(ResourceService.GetResource("Agenda", "AppointmentDetails_Title"),
                    async appointmentSlot => await NavigateToAppointmentDetailsPageAsync(appointmentSlot as AppointmentSlot)),
            };

            if (await IsCanAuthorizeAppointmentAvailable())
            {
                LongPressActions.Add(new ItemAction(ResourceService.GetResource("Agenda", "AuthorizeAppointment_Title"),
                    async appointmentSlot => await NavigateToAuthorizePageAsync(appointmentSlot as AppointmentSlot)));
            }

            // The view binds the actions (a long press on an appointment offers them).
            RaisePropertyChanged(nameof(LongPressActions));
        }

        private static async Task<bool> IsCanAuthorizeAppointmentAvailable() => await AuthorizationRepository.Instance.IsCanAuthorizeAppointmentAvailableAsync();

        /// <summary>
        /// The slot itself is used as the appointment when IsConsultationDatatemplateV3 is set;
        /// otherwise its AppointmentField is used. Parent group appointments open the details view
        /// directly, while other appointments first resolve a view and view-model pair and then
        /// show it as an authorized page.
        /// </summary>
        private async Task NavigateToAppointmentDetailsPageAsync(AppointmentSlot selectedAppointmentSlot)
        {
            IAppointmentBase appointment = selectedAppointmentSlot;
            if (!selectedAppointmentSlot.IsConsultationDatatemplateV3)
            {
                appointment = selectedAppointmentSlot.AppointmentField;
            }

            if (selectedAppointmentSlot.IsParentGroupAppointment)
            {
                await ActionLink.ExecuteAsync(ActionUri.Create<AppointmentController>(nameof(AppointmentController.ShowAppointmentDetailsView)), appointment).WithActivityIndicatorAsync(this);
            }
            else
            {
                var viewViewModel = await ActionLink.ExecuteAsync<ViewViewModelPair>(
                    ActionUri.Create<AppointmentController>(nameof(AppointmentController.AppointmentDetailsView)),
                    appointment);

                await ServiceLocator.Default.GetService<IApplicationService>().ShowAuthorizedPageAsync(appointment, viewViewModel).WithActivityIndicatorAsync(this);
            }
        }

        /// <summary>
        /// Permission is checked first; when it is refused a toast is shown and nothing opens. For
        /// a non-group slot the patient is set on the authorization service, and only when that
        /// succeeds is authorization cleared afterwards in finally, even if opening the view
        /// throws. Group slots and failed patient setting open the same view without that wrapping.
        /// </summary>
        private async Task NavigateToAuthorizePageAsync(AppointmentSlot selectedAppointmentSlot)
        {
            if (!await CanExecuteAuthorize(selectedAppointmentSlot))
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "AuthorizeAppointment_ErrorNotAllowed"), toastType: ToastType.Error);
                return;
            }

            IPatientAuthorizationService patientAuthorizationService = ServiceLocator.Default.GetService<IPatientAuthorizationService>();
            bool authorized = !selectedAppointmentSlot.IsParentGroupAppointment && await patientAuthorizationService.SetPatientAsync(selectedAppointmentSlot);

            if (authorized)
            {
                try
                {
                    await ActionLink.ExecuteAsync(ActionUri.Create<AppointmentController>(nameof(AppointmentController.ShowAuthorizeAppointmentView)), selectedAppointmentSlot).WithActivityIndicatorAsync(this);
                }
                finally
                {
                    await patientAuthorizationService.ClearAuthorizationAsync();
                }
            }
            else
            {
                await ActionLink.ExecuteAsync(ActionUri.Create<AppointmentController>(nameof(AppointmentController.ShowAuthorizeAppointmentView)), selectedAppointmentSlot).WithActivityIndicatorAsync(this);
            }
        }

        /// <summary>
        /// The live context is set to the slot's patient number only for non-group appointments,
        /// because a parent group appointment has no single patient.
        /// </summary>
        private async Task<bool> CanExecuteAuthorize(AppointmentSlot selectedAppointmentSlot)
        {
            IServiceCaller<bool> serviceCall = AuthorizationRepository.Instance.CanExecuteAuthorizeAppointment(selectedAppointmentSlot.AppointmentField);

            if (!selectedAppointmentSlot.IsParentGroupAppointment)
            {
                await serviceCall.SetLiveContextAsync(selectedAppointmentSlot.PatientNumber);
            }

            ServiceCallResult<bool> result = await serviceCall.ExecuteAsync().WithActivityIndicatorAsync(this);
            return result.Result;
        }

        private void InitializeCommands()
        {
            PreviousDayCommand = new AsyncCommand(async obj => await DoPreviousDay());
            NextDayCommand = new AsyncCommand(async obj => await DoNextDay());
            OpenDialerCommand = new AsyncCommand(async obj => await HandleDialer((IAppointmentSlot)obj));
        }

        /// <summary>
        /// The base handler runs first. "Agendas" reloads the sub-agenda list for the chosen
        /// AgendaObject, "Date" sets SelectedDate, and any other filter id does nothing here.
        /// </summary>
        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> expression)
        {
            await base.OnFilterChangedAsync(filter, expression);
            
            switch (filter.Id)
            {
                case "Agendas":
                    await SetSubAgendaServiceCaller((AgendaObject) filter.SelectedObject).WithActivityIndicatorAsync(this);
                    break;
                case "Date":
                    SelectedDate = (DateTime) filter.SelectedObject;
                    break;
            }
        }

        /// <summary>
        /// Only the changed filters are searched, so when "Subagendas" is not among them
        /// SelectedSubAgenda becomes null. The empty text is cleared before retrieval and set again
        /// after it, once the caller and NoAgendaSelected reflect the new filter.
        /// </summary>
        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            await base.ApplyFilterAsync(changedFilters, allFilters, set);

            var filter = changedFilters.FirstOrDefault(f => f.Id == "Subagendas");

            SelectedSubAgenda = (filter?.SelectedObject as ISubAgenda)?.ObjectId.ObjectIds[0];
            EmptyItemsSourceText = string.Empty;

            await RetrieveDataAsync().WithActivityIndicatorAsync(this);

            SetEmptyItemSourceText();
        }

        /// <summary>
        /// A null agenda sets SubAgendaServiceCaller to null instead of querying the repository.
        /// </summary>
        private async Task SetSubAgendaServiceCaller(AgendaObject agenda)
        {
            SubAgendaServiceCaller = agenda != null
                ? await RepositoryService
                    .GetRepository<ISubAgendaRepository>()
                    .SubAgendasServiceCaller(agenda.ObjectId)
                : null;
        }

        /// <summary>
        /// The appointment caller is rebuilt on every call so it uses the current sub-agenda and
        /// date; with no sub-agenda a provider with retrieval-not-initiated status is returned in
        /// place of a query.
        /// </summary>
        public virtual Task<DataProvider> RetrieveDataProviderAsync()
        {
            SetAppointmentServiceCaller();

            return SelectedSubAgenda == null ?
                Task.FromResult(DataProvider.CreateWithRetrievalNotInitiatedStatus()) :
                GetAppointmentDataProvider();
        }

        /// <summary>
        /// Sets IsGrouped and passes a converter that groups the returned slots by
        /// LocationDescription.
        /// </summary>
        protected virtual Task<DataProvider> GetAppointmentDataProvider()
        {
            IsGrouped = true;
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(AppointmentServiceCaller, result => GroupAppointments((IEnumerable<IAppointmentSlot>) result)));
        }

        private IEnumerable<IGrouping<string, IAppointmentSlot>> GroupAppointments(IEnumerable<IAppointmentSlot> appointments)
        {
            return appointments.GroupBy(appointment => appointment.LocationDescription);
        }

        /// <summary>
        /// This instance is the only data provider offered to the base class.
        /// </summary>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <summary>
        /// A null or whitespace sub-agenda id leaves the caller null. The finally block stores the
        /// resulting caller, including null, in the current day slot even if creating the caller
        /// throws.
        /// </summary>
        protected void SetAppointmentServiceCaller()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(SelectedSubAgenda))
                {
                    AppointmentServiceCaller = RepositoryService.GetRepository<IAppointmentRepository>().MyAppointmentsServiceCaller(SelectedSubAgenda, SelectedDate);
                    SetCallingContext(AppointmentServiceCaller);
                }
                else
                {
                    AppointmentServiceCaller = null;
                }
            }
            finally
            {
                AppointmentsObjects[SelectedIndex].ServiceCaller = AppointmentServiceCaller;
            }
        }

        /// <summary>
        /// The "filter inactive" text appears only when there is no caller and no sub-agenda id;
        /// every other case, such as a whitespace id or an empty result, gets the "no data found"
        /// text. NoDataFound is raised because it depends on the caller just retrieved.
        /// </summary>
        private void SetEmptyItemSourceText()
        {
            EmptyItemsSourceText = NoAgendaSelected && SelectedSubAgenda == null
                ? ResourceService.GetResource("Agenda", "SelectPatientByMyAppointmentFilterIsInactive")
                : ResourceService.GetResource("Agenda", "SelectPatientByMyAppointment_NoDataFound");
            RaisePropertyChanged(nameof(NoDataFound));
        }

        /// <summary>
        /// Both phone numbers and the patient list name go to the call handler.
        /// </summary>
        private async Task HandleDialer(IAppointmentSlot appointment)
        {
            await CallPatientHandler.CallPhoneNumberAsync(appointment.PhoneNumber1, appointment.PhoneNumber2,
                appointment.PatientListName);
        }

        /// <summary>
        /// The navigator supplies the next day, and assigning through SelectedDate means a change
        /// is raised only when that day differs from the current one.
        /// </summary>
        private async Task DoNextDay()
        {
            var nextDay = default(DateTime);

            nextDay = await _dateNavigator.GetNextDayAsync().WithActivityIndicatorAsync(this);

            SelectedDate = nextDay;
        }

        /// <summary>
        /// Mirrors DoNextDay, with the previous day from the navigator.
        /// </summary>
        private async Task DoPreviousDay()
        {
            var previousDay = default(DateTime);
            previousDay = await _dateNavigator.GetPreviousDayAsync().WithActivityIndicatorAsync(this);
            
            SelectedDate = previousDay;
        }

        /// <summary>
        /// Because SelectedIndex always reads 1, a value of 1 returns at once, 0 moves back a day
        /// and 2 moves forward a day. The final change notification makes the view re-read 1, which
        /// recentres the three-slot list.
        /// </summary>
        private async void OnSelectedIndexChanged(int newValue)
        {
            if (SelectedIndex == newValue)
            {
                return;
            }

            if (newValue == PreviousDayIndex)
            {
                await DoPreviousDay();
            }
            else if (newValue == NextDayIndex)
            {
                await DoNextDay();
            }

            RaisePropertyChanged(nameof(SelectedIndex));
        }

        /// <summary>
        /// The plan object repository decides the route: when its group service caller is available
        /// the appointment inside the slot is routed, otherwise the slot itself. Both routes cast
        /// the model to AppointmentSlot and pass a callback that navigates to it as a patient.
        /// </summary>
        protected async Task NavigateAsync(IObjectModel objectModel)
        {
            var isGetPatientAppointmentsInGroupAsPlanObjectsServiceCallerAvailable = await ServiceLocator.Default
                .GetService<IRepositoryService>().GetRepository<IPlanObjectRepository>()
                .IsGetPatientAppointmentsInGroupAsPlanObjectsServiceCallerAvailableAsync();

            if (isGetPatientAppointmentsInGroupAsPlanObjectsServiceCallerAvailable)
            {
                await _routingRepository.GetAppointmentRoutingProvider(
                    _ => NavigateToPatient(objectModel as IPatientInfo)
                ).Navigate(((AppointmentSlot)objectModel).AppointmentField)
                .WithActivityIndicatorAsync(this);
            }
            else
            {
                await _routingRepository.GetAppointmentSlotRoutingProvider(
                    _ => NavigateToPatient(objectModel as IPatientInfo)
                ).Navigate((AppointmentSlot)objectModel)
                .WithActivityIndicatorAsync(this);
            }
        }

        /// <summary>
        /// Long-press actions are built before the refresh subscription and before base
        /// initialization; each RefreshMyAppointmentsMessage triggers a data retrieval with the
        /// activity indicator.
        /// </summary>
        protected override async Task InitializeDataAsync()
        {
            await InitializeLongPressCommands();
            MessagingService.Subscribe<RefreshMyAppointmentsMessage>(this, async _ => await RetrieveDataAsync().WithActivityIndicatorAsync(this));
            await base.InitializeDataAsync();
        }

        /// <summary>
        /// Unsubscribes from the refresh message so it no longer triggers retrieval on this
        /// instance.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();
            MessagingService.Unsubscribe<RefreshMyAppointmentsMessage>(this);
        }

        /// <summary>
        /// Holds the service caller for one day slot and notifies the view when it changes; only
        /// code in this assembly can set it.
        /// </summary>
        public class AppointmentsObject : Notifier
        {
            private IServiceCaller _serviceCaller;
            public IServiceCaller ServiceCaller
            {
                get => _serviceCaller;
                internal set
                {
                    _serviceCaller = value;
                    RaisePropertyChanged(nameof(ServiceCaller));
                }
            }
        }
    }
    /// <summary>
    /// Variant whose data provider returns the appointment slots ungrouped and leaves IsGrouped
    /// unchanged.
    /// </summary>
    public class SelectPatientByMyAppointmentWithoutHeaderViewModel : SelectPatientByMyAppointmentViewModel
    {
        public SelectPatientByMyAppointmentWithoutHeaderViewModel(IDateNavigator dateNavigator) : base(dateNavigator)
        {
        }

        protected override Task<DataProvider> GetAppointmentDataProvider()
        {
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(AppointmentServiceCaller));
        }
    }
}
