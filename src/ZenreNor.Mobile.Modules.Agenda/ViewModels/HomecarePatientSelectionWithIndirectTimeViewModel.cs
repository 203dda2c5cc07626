/*
 * Abstract base for patient-selection screens of one date that also let the user add and edit
 * indirect-time entries. Selecting an item of appointment type "X" opens the indirect-time edit
 * dialog, but only when mutation is allowed. Other items open the page from GetPatientPageAsync,
 * with a fresh live context in live mode. Add and edit follow the same path: an ActionLink dialog,
 * a repository service caller, two refresh messages and, in live mode, a success or failure toast.
 * InitializeDataAsync asks the server whether mutation is allowed and stores the answer in
 * CanMutateIndirectTime, which gates the add command. Subclasses supply the live/offline mode, the
 * patient page, the time window and an extra add condition.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared;
using Protocol = ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Helpers;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Allergy.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Dcr.Publics.ViewModels;
using ZenreNor.Mobile.Modules.DDR.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.ViewModels;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Extensions.Unsafe;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public abstract class HomecarePatientSelectionWithIndirectTimeViewModel : PatientSelectionViewModel
    {
        /// <summary>
        /// Re-evaluates whether the add command can run whenever the data source changes. It is
        /// disposed in Dispose.
        /// </summary>
        private readonly DataSourceChangedListener _dataSourceChangedListener;

        /// <summary>
        /// Set by EditIndirectTimeAsync and read by ExecuteEditAsync for the ObjectId to update, so
        /// an edit must always start in EditIndirectTimeAsync.
        /// </summary>
        private IHomecareAppointment _selectedIndirectTime;

        protected IAgenda SelectedAgenda { get; }

        public DateTime Date { get; }

        public Command AddNewIndirectTimeCommand { get; private set; }

        private bool _canMutateIndirectTime;

        public bool CanMutateIndirectTime
        {
            get => _canMutateIndirectTime;
            private set
            {
                _canMutateIndirectTime = value;
                RaisePropertyChanged(nameof(CanMutateIndirectTime));
            }
        }
        
        public abstract bool UseLiveContext { get; }

        /// <summary>
        /// The date constructor runs first, so commands and listeners exist before SelectedAgenda
        /// is set. Through the date-only constructor SelectedAgenda stays null and is passed to the
        /// dialogs as it is.
        /// </summary>
        public HomecarePatientSelectionWithIndirectTimeViewModel(IAgenda selectedAgenda,
            DateTime date) : this(date)
        {
            SelectedAgenda = selectedAgenda;
        }

        public HomecarePatientSelectionWithIndirectTimeViewModel(DateTime date)
        {
            Date = date;
            // These virtual calls run from the base constructor, so overrides execute before any
            // derived constructor body and must not depend on derived fields being set.
            InitializeCommands();
            SubscribeMessageListeners(MessagingService);
            // Created after InitializeCommands because the callback dereferences
            // AddNewIndirectTimeCommand.
            _dataSourceChangedListener = new DataSourceChangedListener(this,
                () => { AddNewIndirectTimeCommand.InvalidateCanExecute(); });
        }

        protected virtual void InitializeCommands()
        {
            AddNewIndirectTimeCommand = new AsyncCommand(_ => AddIndirectTimeAsync(),
                _ => CanAddIndirectTimeExecute());
        }

        protected virtual void SubscribeMessageListeners(IMessagingService messagingService)
        {
        }

        protected virtual void UnsubscribeMessageListeners(IMessagingService messagingService)
        {
        }

        protected override async Task NavigateToPatient(IPatientInfo appointment)
        {
            if (appointment == null)
            {
                return;
            }

            // The direct cast requires every selected item to implement IHomecareAppointment.
            // Items of type "X" never open a patient page, even when editing is not allowed.
            if (((IHomecareAppointment)appointment).AppointmentType == "X")
            {
                if (CanMutateIndirectTime)
                {
                    await EditIndirectTimeAsync((IHomecareAppointment)appointment);
                }

                return;
            }

            if (UseLiveContext)
            {
                // A new live context is created for each navigation and passed as an extra
                // argument to the page.
                ServiceCallContext liveContext = await ServiceCallerContextExtensions.CreateLiveContextAsync();
                await ApplicationService.ShowAuthorizedPageAsync(appointment, await GetPatientPageAsync(appointment), new object[] { liveContext } );
            }
            else
            {
                await ApplicationService.ShowAuthorizedPageAsync(appointment, await GetPatientPageAsync(appointment));
            }
        }

        protected abstract Task<IViewViewModelPair> GetPatientPageAsync(IPatientInfo appointment);

        protected override void Dispose()
        {
            // Unsubscribes before the listener and the base are disposed, which uses the same
            // MessagingService instance that the constructor subscribed with.
            UnsubscribeMessageListeners(MessagingService);
            _dataSourceChangedListener?.Dispose();
            base.Dispose();
        }

        protected async Task EditIndirectTimeAsync(IHomecareAppointment appointment)
        {
            _selectedIndirectTime = appointment;

            HomecareIndirectTime homecareIndirectTime = await ActionLink
                .ExecuteAsync<HomecareIndirectTime>("IndirectTime/ShowEditIndirectTimeView", 
                    SelectedAgenda, GetDateWindowForIndirectTime(), _selectedIndirectTime, UseLiveContext);
            // A null result from the dialog means nothing is sent to the repository.
            if (homecareIndirectTime != null)
            {
                await ExecuteEditAsync(homecareIndirectTime).WithActivityIndicatorAsync(this);
            }
        }

        private async Task ExecuteEditAsync(HomecareIndirectTime homecareIndirectTime)
        {
            IServiceCaller<bool> serviceCaller =
                RepositoryService.GetRepository<IAppointmentRepository>()
                .EditIndirectTimeServiceCaller(_selectedIndirectTime.ObjectId, homecareIndirectTime);

            if (UseLiveContext)
            {
                await serviceCaller.SetLiveContextAsync();
            }

            bool mutationResult = (bool)await serviceCaller.ExecuteAsync();

            // The refresh messages go out whether or not the mutation succeeded; only the toast
            // depends on the result, and only in live mode.
            SendIndirectTimeRefreshMessages();
            
            if (UseLiveContext)
            {
                if (mutationResult)
                {
                    await NavigationService.ShowToastAsync(ResourceService
                        .GetResource("Agenda", "HomeCare_IndirectTime_Mutation_Success"));
                }
                else
                {
                    await NavigationService.ShowToastAsync(ResourceService
                        .GetResource("Agenda", "HomeCare_IndirectTime_Mutation_Failure"));
                }
            }
        }

        private async Task AddIndirectTimeAsync()
        {
            var currentExecuter = await GetCurrentPhysicianIdFromContext();

            // A default Date or a missing executor reference stops the add before any dialog
            // opens.
            if (Date == default || currentExecuter == null)
            {
                return;
            }

            HomecareIndirectTime homecareIndirectTime = await ActionLink
                .ExecuteAsync<HomecareIndirectTime>("IndirectTime/ShowAddIndirectTimeView", 
                    SelectedAgenda, GetDateWindowForIndirectTime(), UseLiveContext);

            if (homecareIndirectTime != null)
            {
                await ExecuteAddAsync(homecareIndirectTime, currentExecuter).WithActivityIndicatorAsync(this);
            }
        }

        private bool CanAddIndirectTimeExecute()
        {
            // Both conditions must hold: the server flag from InitializeDataAsync and the
            // subclass's own rule.
            return CanMutateIndirectTime && CanAddIndirectTime();
        }

        protected abstract bool CanAddIndirectTime();

        protected async Task ExecuteAddAsync(HomecareIndirectTime homecareIndirectTime, Protocol.HiXObjectReference currentExecuter)
        {
            IServiceCaller<string> serviceCaller = RepositoryService.GetRepository<IAppointmentRepository>()
                .AddIndirectTimeServiceCaller(currentExecuter, homecareIndirectTime);

            if (UseLiveContext)
            {
                await serviceCaller.SetLiveContextAsync();
            }

            string mutationResult = (await serviceCaller.ExecuteAsync()).Result;

            SendIndirectTimeRefreshMessages();
            
            if (UseLiveContext)
            {
                // A non-empty returned string counts as success; a null or empty string shows the
                // failure toast.
                if (!string.IsNullOrEmpty(mutationResult))
                {
                    await NavigationService.ShowToastAsync(ResourceService
                        .GetResource("Agenda", "HomeCare_IndirectTime_Add_Success"));
                }
                else
                {
                    await NavigationService.ShowToastAsync(ResourceService
                        .GetResource("Agenda", "HomeCare_IndirectTime_Mutation_Failure"));
                }
            }
        }

        private void SendIndirectTimeRefreshMessages()
        {
            MessagingService.Send(new IndirectTimeRefreshMessage(), this);
            // Subclasses that subscribe to RefreshMyAppointmentsMessage reload their data on this
            // send.
            MessagingService.Send(new RefreshMyAppointmentsMessage(), this);
        }

        private async Task<Protocol.HiXObjectReference> GetCurrentPhysicianIdFromContext()
        {
            // The executor is looked up online or offline to match UseLiveContext. If there is no
            // executor, the result is null, and AddIndirectTimeAsync then aborts.
            IPhysician currentExecuter = UseLiveContext
                ? await InputContextHelper.GetCurrentExecutorAsync()
                : await InputContextHelper.GetCurrentExecutorOfflineAsync();

            return currentExecuter?.ObjectId;
        }

        protected override async Task InitializeDataAsync()
        {
            var canMutateIndirectTime = await CheckIfCanMutateIndirectTimeIsAllowedAsync();
            // The check and the decision are separate virtual steps, so a subclass can change how
            // the server flag is turned into CanMutateIndirectTime without repeating the query.
            await DetermineCanMutateIndirectTimeAsync(canMutateIndirectTime);
        }

        protected virtual async Task<bool> CheckIfCanMutateIndirectTimeIsAllowedAsync()
        {
            var serviceCaller = RepositoryService.GetRepository<IHomecareActivitiesOverviewRepository>()
                .IsCanMutateIndirectTimeEnabled();

            if (UseLiveContext)
            {
                await serviceCaller.SetLiveContextAsync();
            }

            bool isAvailable = await serviceCaller.IsAvailableAsync();

            // If the service is not available, ExecuteAsync is skipped by short-circuit and
            // mutation is reported as not allowed.
            return isAvailable && (bool) await serviceCaller.ExecuteAsync();
        }

        protected virtual Task DetermineCanMutateIndirectTimeAsync(bool canMutateIndirectTime)
        {
            CanMutateIndirectTime = canMutateIndirectTime;
            return Task.CompletedTask;
        }

        protected abstract TimeWindow GetDateWindowForIndirectTime();
    }
}
