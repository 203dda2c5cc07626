/*
 * Shows one homecare activities overview for a single executor and date. The constructor takes the
 * executor and date from the overview and builds the take-on-appointments data, which the data
 * provider then receives. Initialization works out the current executor before the base
 * initialization runs. Indirect time can be changed only when the current executor is the
 * overview's executor and the base check also allows it. It can be added only when the loaded data
 * holds at least one homecare appointment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.CommandProviders;
using ZenreNor.Mobile.Modules.Agenda.DataProviders;
using ZenreNor.Mobile.Modules.Agenda.Helpers;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    internal class HomecareActivitiesOverviewDetailsViewModel : HomecarePatientSelectionWithNonClientActivitiesViewModel
    {
        private bool _phyisicanIsExecutor;
        private IPhysician _physician;
        private readonly DateTime _date;
        public override bool UseLiveContext => true;
        public IHomecareActivitiesOverview HomecareActivitiesOverview { get; }
        public ITakeOnAppointmentsData TakeOnAppointmentsData { get; }

        public bool PhysicianIsExecutor
        {
            get => _phyisicanIsExecutor;
            set
            {
                _phyisicanIsExecutor = value;
                RaisePropertyChanged();
            }
        }


        public HomecareActivitiesOverviewDetailsViewModel(IHomecareActivitiesOverview homecareActivitiesOverview, IAgenda agenda)
        : base(agenda, homecareActivitiesOverview.Date)
        {
            HomecareActivitiesOverview = homecareActivitiesOverview;
            _physician = homecareActivitiesOverview.Executer;
            _date = homecareActivitiesOverview.Date;

            // RetrieveDataAsync is passed in so take-on actions can reload the data. This has to
            // happen in the constructor because GetDataProviders needs TakeOnAppointmentsData.
            TakeOnAppointmentsData = TakeOnAppointmentsCommandProvider.Provide(this, _date, _physician, RetrieveDataAsync);
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return new HomecareActivitiesOverviewDetailsDataProvider(this, _physician, _date, TakeOnAppointmentsData);
        }

        protected override async Task InitializeDataAsync()
        {
            // Runs before the base initialization, so PhysicianIsExecutor and the take-on data are
            // set before any data is loaded.
            await CheckCurrentExecutorAsync();

            await base.InitializeDataAsync();
        }

        protected override async Task<bool> CheckIfCanMutateIndirectTimeIsAllowedAsync()
        {
            // The base permission check is asked only when this physician is the current executor.
            // Otherwise the result is false without calling the base.
            bool canMutate = PhysicianIsExecutor;
            if (canMutate)
            {
                canMutate = await base.CheckIfCanMutateIndirectTimeIsAllowedAsync();
            }

            return canMutate;
        }

        protected override bool CanAddIndirectTime()
        {
            // Gives false when there is no provider, when the data source is not a sequence of
            // IObjectModel, or when it holds no IHomecareAppointment.
            return (DataProvider?.DataSource as IEnumerable<IObjectModel>)?
                .OfType<IHomecareAppointment>()
                .Any() ?? false;
        }

        private async Task CheckCurrentExecutorAsync()
        {
            IPhysician currentExecuter = await InputContextHelper.GetCurrentExecutorAsync();
            TakeOnAppointmentsData.CheckIfPhysicianIsCurrentExecuter(currentExecuter);
            // A null current executor gives false. Otherwise the two executors are compared by
            // ObjectId, not by reference.
            PhysicianIsExecutor = currentExecuter != null && currentExecuter.ObjectId.Equals(HomecareActivitiesOverview.Executer.ObjectId);
        }

        protected override async Task<IViewViewModelPair> GetPatientPageAsync(IPatientInfo appointment)
        {
            // Opens the default read-only page. The cast throws when the patient info is not an
            // IObjectModel.
            return await ApplicationService.GetDefaultReadOnlyPageAsync((IObjectModel) appointment);
        }

        protected override TimeWindow GetDateWindowForIndirectTime()
        {
            // The window is built from Date twice and the day after it. For a date D, the
            // arguments are (D, D, D+1 day).
            return new TimeWindow(Date, Date, Date.AddDays(1));
        }
    }
}
