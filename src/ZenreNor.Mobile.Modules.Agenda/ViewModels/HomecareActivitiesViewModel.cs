/*
 * View model for the homecare activities of one executer on one date, fed by the overview object
 * passed to the constructor. The constructor builds the take-on-appointments data from the
 * overview's date and executer, hands it RetrieveDataAsync, and subscribes to three messages that
 * all reload the list. Each retrieval resets take-on state and then either reports that no
 * retrieval was started or returns a service caller whose result goes through VisibleAppointments.
 * Initialization first works out whether the current physician is the executer, and that flag
 * gates indirect-time mutation. Dispose removes the message subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.CommandProviders;
using ZenreNor.Mobile.Modules.Agenda.Helpers;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Publics.Services;
using ZenreNor.Mobile.Modules.Agenda.Services;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    [Obsolete]
    public class HomecareActivitiesViewModel : HomecarePatientSelectionWithIndirectTimeViewModel, ISupportsDataProvider
    {
        /// <summary>
        /// Null until the first retrieval result arrives, which CanAddIndirectTime relies on.
        /// </summary>
        private List<IHomecareAppointment> _allAppointments;
        private IHomecareActivitiesOverview _homecareActivitiesOverview;

        /// <summary>
        /// Alle afspraken. Hierbij zijn geen filters toegepast.
        /// 
        /// Update <see cref="AllAppointments"/> alleen via <see cref="VisibleAppointments"/> in de <see cref="RetrieveDataProviderAsync"/>
        /// </summary>
        public List<IHomecareAppointment> AllAppointments
        {
            get { return _allAppointments; }
            private set
            {
                _allAppointments = value;
                RaisePropertyChanged(nameof(AllAppointments));
            }
        }

        public ITakeOnAppointmentsData TakeOnAppointmentsData { get; }

        public IHomecareActivitiesOverview HomecareActivitiesOverview
        {
            get { return _homecareActivitiesOverview; }
            private set
            {
                _homecareActivitiesOverview = value;
                RaisePropertyChanged(nameof(HomecareActivitiesOverview));
            }
        }

        public override bool UseLiveContext => true;

        public HomecareActivitiesViewModel(IHomecareActivitiesOverview homecareActivitiesOverview, IAgenda selectedAgenda)
            : base(selectedAgenda, homecareActivitiesOverview.Date)
        {
            // RetrieveDataAsync is passed as a callback, so the take-on logic receives the same
            // reload routine the messages use.
            TakeOnAppointmentsData = TakeOnAppointmentsCommandProvider.Provide(
                this,
                homecareActivitiesOverview.Date,
                homecareActivitiesOverview.Executer,
                RetrieveDataAsync);

            SubscribeToMessages();
            HomecareActivitiesOverview = homecareActivitiesOverview;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The reset runs before the executer check, so it also happens when nothing is
            // fetched.
            TakeOnAppointmentsData.ResetAllowedAppointmentsToTakeOn();

            if (HomecareActivitiesOverview.Executer.ObjectId == null)
            {
                // Without an executer object id no service call is made, and the provider only
                // reports that retrieval was not initiated.
                return Task.FromResult(DataProvider.CreateWithRetrievalNotInitiatedStatus());
            }

            var serviceCaller = RepositoryService
                .GetRepository<IAppointmentRepository>()
                .GetHomecareActivitiesForExecuterAndDate(HomecareActivitiesOverview.Executer.ObjectId, HomecareActivitiesOverview.Date);

            SetCallingContext(serviceCaller);
            // The raw service result is not shown directly but is mapped through
            // VisibleAppointments.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller, result => VisibleAppointments(result)));
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        private List<IHomecareAppointment> VisibleAppointments(object datasource)
        {
            // The cast requires the result to be a List<IHomecareAppointment>, and any other type
            // throws InvalidCastException.
            AllAppointments = (List<IHomecareAppointment>) datasource;
            // Take-on rules are determined from the full list, including offline-created
            // appointments that are hidden below.
            TakeOnAppointmentsData.DetermineAllowedAppointmentsToTakeOn(AllAppointments);

            // Appointments at 10:00 (online), 09:00 (offline) and 08:30 (online) are shown as
            // 08:30 and 10:00, while AllAppointments keeps all three.
            return AllAppointments
                .Where(a => !a.IsCreatedOffline)
                .OrderBy(o => o.StartDateTime)
                .ToList();
        }

        protected override async Task InitializeDataAsync()
        {
            // The executer check is awaited before base initialization, and until it completes
            // CurrentPhysicianIsExecutor stays false.
            await SetPhysicianIsExecutorProperty();
            await base.InitializeDataAsync();
        }
        
        private bool _currentPhysicianIsExecutor;

        public bool CurrentPhysicianIsExecutor
        {
            get { return _currentPhysicianIsExecutor; }
            private set
            {
                _currentPhysicianIsExecutor = value;
                RaisePropertyChanged(nameof(CurrentPhysicianIsExecutor));
            }
        }

        private async Task SetPhysicianIsExecutorProperty()
        {
			var physician = await InputContextHelper.GetCurrentExecutorAsync();
			TakeOnAppointmentsData.CheckIfPhysicianIsCurrentExecuter(physician);
            // The result is true only when PhysicianCode equals the first executer object id. A
            // null physician, a null executer ObjectId or an empty id list each give false,
            // because ?. and FirstOrDefault yield null there.
            CurrentPhysicianIsExecutor = physician != null ? physician.PhysicianCode.Equals(HomecareActivitiesOverview.Executer.ObjectId?.ObjectIds.FirstOrDefault()) : false;
        }

        protected override async Task<bool> CheckIfCanMutateIndirectTimeIsAllowedAsync()
        {
            // A physician who is not the executer is refused without consulting the base rule.
            if (!CurrentPhysicianIsExecutor)
            {
                return false;
            }

            return await base.CheckIfCanMutateIndirectTimeIsAllowedAsync();
        }

        /// <summary>
        /// Shared handler for all three subscribed messages, and the message content is ignored.
        /// </summary>
        private async void RefreshAppointments(object sender, IMessage message)
        {
            await RetrieveDataAsync();
        }

        private void SubscribeToMessages()
        {
            MessagingService.Subscribe<TakeOnAppointmentMessage>(this, RefreshAppointments);
            MessagingService.Subscribe<IndirectTimeRefreshMessage>(this, RefreshAppointments);
            MessagingService.Subscribe<UploadJobFinishedMessage>(this, RefreshAppointments);
        }

        private void UnsubscribeFromMessages()
        {
            MessagingService.Unsubscribe<TakeOnAppointmentMessage>(this);
            MessagingService.Unsubscribe<IndirectTimeRefreshMessage>(this);
            MessagingService.Unsubscribe<UploadJobFinishedMessage>(this);
        }
        
        protected override void Dispose()
        {
            base.Dispose();
            // The unsubscriptions undo each subscription made in SubscribeToMessages.
            UnsubscribeFromMessages();
        }

        protected override bool CanAddIndirectTime()
        {
            // Before the first load no indirect time may be added, and an empty list also yields
            // false through Any.
            if (AllAppointments == null)
            {
                return false;
            }

            return AllAppointments.Any();
        }

        protected override async Task<IViewViewModelPair> GetPatientPageAsync(IPatientInfo appointment)
        {
            return await ApplicationService.GetDefaultReadOnlyPageAsync(appointment);
        }

        protected override TimeWindow GetDateWindowForIndirectTime()
        {
            // A Date of 3 March 00:00 gives a window ending at 4 March 00:00.
            return new TimeWindow(Date, Date, Date.AddDays(1));
        }
    }
}
