/*
 * Extends the homecare patient start page with treatment limitations: after the base loading
 * steps, it checks which of two dossier service callers is available and resolves an embedded view
 * from the one it picks. The caller with status is preferred; it is executed here, and its status
 * decides HasHomecareTreatmentLimitations before the view is built from the returned object's id.
 * The plain caller is used only when the first is unavailable, and it is handed to its view to run
 * itself.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    #nullable enable
    internal class HomecarePatientStartPageViewModel : HomecarePatientStartPageBaseViewModel
    {
        private bool _showStartPageActions;

        private IViewViewModelPair? _homecareTreatmentLimitationsTarget;
        private bool _hasHomecareTreatmentLimitations;
        /// <summary>
        /// Unlike the other properties, its setter raises no change notification.
        /// </summary>
        public bool ShowStartPageActions
        {
            get => _showStartPageActions;
            set
            {
                _showStartPageActions = value;
            }
        }

        /// <summary>
        /// Holds whichever caller was chosen; each Set method fetches it again from the repository
        /// rather than reusing the instance from the availability check.
        /// </summary>
        private IServiceCaller? _homecareTreatmentLimitationsServiceCaller;

        public IViewViewModelPair? HomecareTreatmentLimitationsTarget
        {
            get => _homecareTreatmentLimitationsTarget;
            set
            {
                _homecareTreatmentLimitationsTarget = value;
                RaisePropertyChanged();
            }
        }

        public bool HasHomecareTreatmentLimitations
        {
            get => _hasHomecareTreatmentLimitations;
            set
            {
                _hasHomecareTreatmentLimitations = value;
                RaisePropertyChanged();
            }
        }

        public HomecarePatientStartPageViewModel(IPatientInfo patientInfo)
            : base(patientInfo)
        {
        }

        protected override async Task InitializationTasks()
        {
            await base.InitializationTasks();

            // Runs only after all base steps have finished, because base.InitializationTasks is
            // awaited first.
            await DetermineHomecareTreatmentLimitationsAsync();
        }

        private async Task DetermineHomecareTreatmentLimitationsAsync()
        {
            IDossierRepository dossierRepository = RepositoryService.GetRepository<IDossierRepository>();
            var getHomecareTreatmentLimitationsForPatientWithStatusServiceCaller =
                dossierRepository.GetHomecareTreatmentLimitationsForPatientWithStatusServiceCaller();
            // The early return ensures that at most one of the two callers is used.
            if (await getHomecareTreatmentLimitationsForPatientWithStatusServiceCaller.IsAvailableAsync())
            {
                await SetHomecareTreatmentLimitationsForPatientWithStatusServiceCallerAsync();
                return;
            }

            var getHomecareTreatmentLimitationsForPatientServiceCaller =
                dossierRepository.GetHomecareTreatmentLimitationsForPatientServiceCaller();
            if (await getHomecareTreatmentLimitationsForPatientServiceCaller.IsAvailableAsync())
            {
                await SetHomecareTreatmentLimitationsForPatientServiceCallerAsync();
            }
        }

        private async Task SetHomecareTreatmentLimitationsForPatientWithStatusServiceCallerAsync()
        {
            _homecareTreatmentLimitationsServiceCaller =
                RepositoryService.GetRepository<IDossierRepository>()
                    .GetHomecareTreatmentLimitationsForPatientWithStatusServiceCaller();

            ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus> result =
                await ((IServiceCaller<ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus>>)
                    _homecareTreatmentLimitationsServiceCaller).ExecuteAsync();

            // A null result leaves HasHomecareTreatmentLimitations at its current value, false
            // unless set earlier, and no view is loaded.
            if (result == null)
            {
                return;
            }

            // Any status other than NotFound counts as having limitations, and the answer-set view
            // is then opened for the result object's id.
            HasHomecareTreatmentLimitations =
                result.Status != HomecareTreatmentLimitationsRetrievalStatus.NotFound;
            if (HasHomecareTreatmentLimitations)
            {
                HomecareTreatmentLimitationsTarget =
                    await ActionLink.ExecuteAsync<IViewViewModelPair>("AnswerSet/GetAnswerSetResultForAnswerSetIdView",
                        result.Object.ObjectId);
            }
        }

        private async Task SetHomecareTreatmentLimitationsForPatientServiceCallerAsync()
        {
            _homecareTreatmentLimitationsServiceCaller =
                RepositoryService.GetRepository<IDossierRepository>()
                    .GetHomecareTreatmentLimitationsForPatientServiceCaller();

            // This path passes the caller itself to the view and never sets
            // HasHomecareTreatmentLimitations.
            HomecareTreatmentLimitationsTarget =
                await ActionLink.ExecuteAsync<IViewViewModelPair>("AnswerSet/GetAnswerSetResultForServiceCallerView",
                    _homecareTreatmentLimitationsServiceCaller);
        }
    }
}
