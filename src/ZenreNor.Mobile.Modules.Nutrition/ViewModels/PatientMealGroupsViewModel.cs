/*
 * Lists patient meal groups for the selected menu target group and optional location, and opens an
 * authorized patient page when one is chosen. Filter changes store the group and location, and
 * ApplyFilterAsync or a return from a patient page reruns retrieval. Retrieval calls
 * RetrieveDataProviderAsync, which hands back a provider wrapping a service caller rather than
 * loaded data.
 */
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Interfaces;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    public class PatientMealGroupsViewModel : CollectionViewModel<IEnumerable<ZenreNor.Mobile.Modules.Nutrition.Publics.Models.IPatientMealGroup>>, IViewAppearingAware, ISupportsDataProvider
    {
        /// <summary>
        /// Becomes true only after the patient page call finishes; OnViewAppearing clears it and
        /// reloads.
        /// </summary>
        private bool _patientOpened;
        private MenuTargetGroup _menuTargetGroup;
        private Location _location;

        public MenuTargetGroup MenuTargetGroup
        {
            get
            {
                return _menuTargetGroup;
            }
            set
            {
                _menuTargetGroup = value;
                RaisePropertyChanged(nameof(MenuTargetGroup));
            }
        }

        public Location Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
                RaisePropertyChanged(nameof(Location));
            }
        }

        /// <summary>
        /// Created once in the constructor, so every use shares the same caller for target groups.
        /// </summary>
        public IServiceCaller MenuTargetGroupServiceCaller { get; }

        public PatientMealGroupsViewModel()
        {
            SelectionCommand = new AsyncCommand(SelectPatientCommandExecute);
            MenuTargetGroupServiceCaller = MenuRepository.Instance.GetMenuTargetGroupsServiceCaller();
        }

        public override Task OnFilterChangedAsync(IFilter filter, System.Collections.Generic.List<FilterExpression> filterExpressions)
        {
            switch (filter.Id)
            {
                // Only the "TargetGroups" and "Locations" filter ids are stored here. Every
                // filter, matched or not, is then passed on to the base handling.
                case "TargetGroups":
                {
                    MenuTargetGroup = (MenuTargetGroup)filter.SelectedObject;
                    break;
                }
                case "Locations":
                {
                    Location = (Location)filter.SelectedObject;
                    break;
                }
            }
            return base.OnFilterChangedAsync(filter, filterExpressions);
        }

        public override async System.Threading.Tasks.Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            await (base.RetrieveDataAsync().WithActivityIndicatorAsync(this));
        }

        private async System.Threading.Tasks.Task SelectPatientCommandExecute(object arg)
        {
            var patient = ((IPatientMealGroup) arg).Patient;
            // The selected patient carries the current target group into the opened page.
            patient.MenuTargetGroup = MenuTargetGroup;

            await (NavigateToPatient(patient)).WithActivityIndicatorAsync(this);
        }

        private async System.Threading.Tasks.Task NavigateToPatient(IPatientSelectionNutritionData patient)
        {
            await ServiceLocator.Default.GetService<IApplicationService>().ShowAuthorizedPageAsync(patient);
            // Unlike setting it before navigation, setting it here means a failed page call leaves
            // no reload pending.
            _patientOpened = true;
        }

        public async void OnViewAppearing()
        {
            // The reload runs only once per return from a patient page, and only after
            // initialization.
            if (IsInitialized && _patientOpened)
            {
                _patientOpened = false;
                await (RetrieveDataAsync().WithActivityIndicatorAsync(this));
            }
        }

        public System.Threading.Tasks.Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Cached patient meal group reads are dropped before each retrieval.
            ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("NUT_PATMEALGRP");
            // With no target group, the provider reports retrieval as not started. Otherwise it
            // wraps a caller built for the current moment, DateTime.Now, with the group and
            // optional location ids. The caller is not executed here.
            return Task.FromResult(MenuTargetGroup == null 
                                ? DataProvider.CreateWithRetrievalNotInitiatedStatus() 
                                : DataProvider.CreateWithServiceCallerStatus(MenuRepository.Instance.GetPatientMealGroupsServiceCaller(DateTime.Now, MenuTargetGroup?.ObjectId, Location?.ObjectId)));
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // This view model is its own single data provider.
            yield return this;
        }
    }
}
